/*
 * Player state shared through Game.role: the last login reply as a field dictionary, saved client
 * data, loginRand, a list, and a texture map that starts empty.
 */
using System.Collections.Generic;

namespace game;

public class Role
{
    public Dictionary<int, object> roleObj;
    public MClientSaveObj saveObj;
    public int loginRand;
    public List<object> gmButList;
    public Dictionary<string, MTextureDownObj> textureDownMap = new Dictionary<string, MTextureDownObj>();
}
