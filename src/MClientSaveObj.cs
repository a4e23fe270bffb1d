/*
 * Plain fields of saved client data; HandleMessage.SendLogin sends its uid, phone and pw.
 */
namespace game;

public class MClientSaveObj
{
    public long uid;
    public long phone;
    public string pw;
    public int openMusic;
    public int openVoice;
    public int beforqu;
    public int bYinShen;
    public int sreverId;
}
