/*
 * Script component holding only static counters and a flag, shared program-wide.
 */
using UnityEngine;

public class UILoading : MonoBehaviour
{
    public static int load3Count;
    public static int loadAllCount;
    public static bool bLoadAdd;
}
