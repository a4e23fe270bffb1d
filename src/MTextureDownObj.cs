/*
 * Plain record of a name and three integer fields, kept under string keys in Role.textureDownMap.
 */
namespace game;

public class MTextureDownObj
{
    public string name;
    public int size;
    public int add;
    public int nadd;
}
