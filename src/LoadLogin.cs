/*
 * Script component carrying one static flag, onlyPhoneLogin, shared program-wide.
 */
using UnityEngine;

public class LoadLogin : MonoBehaviour
{
    public static bool onlyPhoneLogin;
}
