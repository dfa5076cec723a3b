// Stand-in for the Sense4 USB dongle API that the start-up licence check (frmScreen.CheckSoft)
// calls. It has no device access: the enumeration of attached dongles is always empty, so every
// lookup reports "no dongle" the way the callers expect (false, an empty date).

/// <summary>The dongle API: finds the attached dongles of an agent and reads their licence date.</summary>
public partial class Sense4
{
    /// <summary>Serial numbers of the attached dongles. No dongle is ever attached here.</summary>
    private static string[] EnumDongles()
    {
        return new string[0];
    }

    /// <summary>
    /// Looks for an attached dongle issued under the agent number <paramref name="dogNum"/>.
    /// True when one is found (its serial then goes to <paramref name="whiteip"/>); false when
    /// none is, and <paramref name="whiteip"/> is left as it was.
    /// </summary>
    public static bool GetDogsInfo(ref string whiteip, string dogNum)
    {
        foreach (string serial in EnumDongles())
        {
            if (serial.StartsWith(dogNum ?? ""))
            {
                whiteip = serial;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The licence expiry date stored on the agent's dongle, or "" when no such dongle is
    /// attached (the caller then reports the dongle as invalid).
    /// </summary>
    public string GetProductYXQ(string dogNum)
    {
        string serial = "";
        // Only a found dongle holds a date; none is ever found, so there is no date to read.
        GetDogsInfo(ref serial, dogNum);
        return "";
    }
}
