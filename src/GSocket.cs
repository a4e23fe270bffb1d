/*
 * Exchanges newline-ended UTF-8 lines over one TCP connection. readLines drains waiting bytes
 * without blocking and returns only complete lines, keeping a partial tail for the next call.
 * After a failed connect the client stays null, so send does nothing and readLines returns an
 * empty list.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

namespace net;

public class GSocket
{
    private TcpClient client;
    /// <summary>
    /// Kept across reads so a multi-byte character split between two reads still decodes.
    /// </summary>
    private Decoder decoder = Encoding.UTF8.GetDecoder();
    private StringBuilder received = new StringBuilder();

    public GSocket(string host, int port)
    {
        try
        {
            client = new TcpClient(host, port);
        }
        catch (SocketException e)
        {
            Debug.Log("GSocket connect " + host + ":" + port + " failed: " + e.Message);
        }
    }

    public void send(string line)
    {
        if (client != null && client.Connected)
        {
            byte[] data = Encoding.UTF8.GetBytes(line + "\n");
            client.GetStream().Write(data, 0, data.Length);
        }
    }

    public List<string> readLines()
    {
        while (client != null && client.Connected && client.Available > 0)
        {
            byte[] data = new byte[client.Available];
            int count = client.GetStream().Read(data, 0, data.Length);
            char[] chars = new char[decoder.GetCharCount(data, 0, count)];
            decoder.GetChars(data, 0, count, chars, 0);
            received.Append(chars);
        }
        // The last piece is the unfinished tail: 'a\nb' returns 'a' and keeps 'b', and 'a\n' keeps
        // an empty tail.
        List<string> lines = new List<string>(received.ToString().Split('\n'));
        received.Clear().Append(lines[lines.Count - 1]);
        lines.RemoveAt(lines.Count - 1);
        return lines;
    }

    public void close()
    {
        if (client != null)
        {
            client.Close();
        }
    }
}
