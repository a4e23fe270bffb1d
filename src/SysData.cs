/*
 * One static, initially empty map from integer key to MGoodObj, shared program-wide.
 */
using System.Collections.Generic;

namespace game;

public class SysData
{
    public static Dictionary<int, MGoodObj> sysGoodMap = new Dictionary<int, MGoodObj>();
}
