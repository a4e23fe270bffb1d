/*
 * Plain holder of one string field, img, stored per integer key in SysData.sysGoodMap.
 */
namespace game;

public class MGoodObj
{
    public string img;
}
