/*
 * Sends login and relogin field lines on the game's socket. A received line whose field 1 is '1'
 * or '2' becomes the role's roleObj, with field 3 parsed into loginRand.
 */
using System.Collections.Generic;

namespace game;

public class HandleMessage
{
    public static void SendLogin(Game game, int loginRand)
    {
        MClientSaveObj saveObj = Game.role.saveObj;
        game.socket.send("1=1&2=" + saveObj.uid + "&3=" + saveObj.phone + "&4=" + saveObj.pw + "&5=" + loginRand);
    }

    public static void SendReLogin(Game game)
    {
        // Relogin reuses field 2 from the last stored reply and the last loginRand.
        game.socket.send("1=2&2=" + Game.role.roleObj[2] + "&3=" + Game.role.loginRand);
    }

    public static void readMessage(string line)
    {
        Dictionary<int, object> msg = StringUtils.StringToDictionary(line);
        if (msg != null && (msg[1].Equals("1") || msg[1].Equals("2")))
        {
            Game.role.roleObj = msg;
            Game.role.loginRand = int.Parse(msg[3].ToString());
        }
    }
}
