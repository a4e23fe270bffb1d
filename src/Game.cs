/*
 * Holds static client settings and the shared Role, and builds the platform URLs from host and
 * PlamPort. It also owns the login socket, whose complete lines UpdateOnSecond passes to
 * HandleMessage.readMessage; initLoginSocket must run first, since socket starts null.
 */
using game;
using net;

public class Game
{
    public static Role role = new Role();
    public static int PlamPort = 18080;
    public static int ServerPort = 18081;
    public static string plamUrl;
    public static string plamResXmlUrl;
    public static string plamResUrl;
    public static int plamId = 1;
    public static int gameId = 1;
    public static string version = "1.0";

    public string host = "127.0.0.1";
    public GSocket socket;

    public void setPlamUrl()
    {
        // With the defaults the base ends in ':18080/', and the other two add 'plam?' and 'res?'.
        plamResUrl = "http://" + host + ":" + PlamPort + "/";
        plamUrl = plamResUrl + "plam?";
        plamResXmlUrl = plamResUrl + "res?";
    }

    public void initLoginSocket(string host, int port)
    {
        socket = new GSocket(host, port);
    }

    public void UpdateOnSecond()
    {
        foreach (string line in socket.readLines())
        {
            HandleMessage.readMessage(line);
        }
    }
}
