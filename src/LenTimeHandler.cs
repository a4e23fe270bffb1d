/// <summary>
/// Single-method callback, doTimeEnd, taking no arguments and returning nothing.
/// </summary>
public interface LenTimeHandler
{
    void doTimeEnd();
}
