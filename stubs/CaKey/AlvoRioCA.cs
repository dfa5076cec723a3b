// Stand-in for the CA key middleware's static entry (AlvoRioCA): the key of a CA type, machine data
// (addresses, host, disk, board, processor) read from this machine, and the seals kept on the key.
// It sits in the global namespace because the suite reaches it both with "using AlvorioCaDotNet"
// (009) and with no using at all (006 frmFrame). Only the members the suite calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using AlvorioCaDotNet;

public static partial class AlvoRioCA
{
    /// <summary>The key class for a CA type (the stand-in has one kind of key for every type).</summary>
    public static CABase GetCAInstance(int caType)
    {
        return new CABase(caType);
    }

    /// <summary>Closes the key.</summary>
    public static void EpCAClose()
    {
        CaDevice.Close();
    }

    static IEnumerable<NetworkInterface> UpInterfaces()
    {
        return NetworkInterface.GetAllNetworkInterfaces().Where(n =>
            n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }

    static IEnumerable<string> IPv4(IEnumerable<NetworkInterface> nics)
    {
        return nics.SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString());
    }

    static string Mac(NetworkInterface n)
    {
        return string.Join("-", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
    }

    /// <summary>The MAC address of the first active network card (AA-BB-...); the mode is not used.</summary>
    public static string GetMac(string mode)
    {
        return UpInterfaces().Select(Mac).FirstOrDefault(m => m != "") ?? "";
    }

    public static string GetiWebOAMac(string mode)
    {
        return GetMac(mode);
    }

    /// <summary>The MAC addresses of every active network card, joined by ",".</summary>
    public static string GetiWebOAMacExt()
    {
        return string.Join(",", UpInterfaces().Select(Mac).Where(m => m != ""));
    }

    /// <summary>The IPv4 addresses of the active network cards, joined by ",".</summary>
    public static string GetiWebOAIp()
    {
        return string.Join(",", IPv4(UpInterfaces()));
    }

    /// <summary>The IPv4 address of the first active card with a gateway (else of the first active card).</summary>
    public static string GetActiveIp()
    {
        var nics = UpInterfaces().ToList();
        var routed = nics.Where(n => n.GetIPProperties().GatewayAddresses.Count > 0);
        return IPv4(routed).Concat(IPv4(nics)).FirstOrDefault() ?? "";
    }

    public static string GetHostName()
    {
        return Dns.GetHostName();
    }

    static string ReadFirst(params string[] files)
    {
        foreach (string f in files)
        {
            try
            {
                if (File.Exists(f))
                {
                    string s = File.ReadAllText(f).Trim();
                    if (s != "") return s;
                }
            }
            catch (Exception)
            {
            }
        }
        return "";
    }

    /// <summary>The serial of the first disk this machine tells (/sys/block), else "".</summary>
    public static string EpGetHardDiskID()
    {
        string[] disks = Directory.Exists("/sys/block") ? Directory.GetDirectories("/sys/block") : new string[0];
        return ReadFirst(disks.OrderBy(d => d).Select(d => Path.Combine(d, "device/serial"))
            .Concat(disks.Select(d => Path.Combine(d, "device/wwid"))).ToArray());
    }

    public static string GetiWeboaHardDeskID4WMI()
    {
        return EpGetHardDiskID();
    }

    /// <summary>The board serial (DMI), else the machine id, else "".</summary>
    public static string GetiWeboaMotherBoardSerialNumber()
    {
        return ReadFirst("/sys/class/dmi/id/board_serial", "/sys/class/dmi/id/product_uuid", "/etc/machine-id");
    }

    /// <summary>The processor's signature from /proc/cpuinfo (vendor, family, model, stepping), else "".</summary>
    public static string GetiWeboaCPUID()
    {
        string info = ReadFirst("/proc/cpuinfo");
        var keys = new[] { "vendor_id", "cpu family", "model", "stepping" };
        var values = info.Split('\n').TakeWhile(l => l.Trim() != "").Select(l => l.Split(new[] { ':' }, 2))
            .Where(p => p.Length == 2 && keys.Contains(p[0].Trim())).Select(p => p[1].Trim());
        return string.Join("-", values);
    }

    /// <summary>The version of the key's driver: the stand-in's own version for every name.</summary>
    public static string GetDriverVersion(string driverName)
    {
        return typeof(CABase).Assembly.GetName().Version.ToString();
    }

    // Seals kept on the key: one file per seal number under the key's folder, the first line the
    // SHA-256 of the seal's password, the second the seal data.
    static string SealFile(int sealId)
    {
        return Path.Combine(CaDevice.Folder, "seals", sealId + ".seal");
    }

    static string Hash(string psw)
    {
        using (var sha = SHA256.Create())
            return CaDevice.Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(psw ?? "")));
    }

    static string[] ReadSeal(int sealId, string psw)
    {
        string file = SealFile(sealId);
        if (!File.Exists(file)) return null;
        string[] lines = File.ReadAllLines(file);
        return lines.Length == 2 && lines[0] == Hash(psw) ? lines : null;
    }

    static string WriteSeal(int sealId, string sealData, string psw)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SealFile(sealId)));
        File.WriteAllLines(SealFile(sealId), new[] { Hash(psw), sealData ?? "" });
        return "1";
    }

    /// <summary>The data of a seal, when the password is its own; else "".</summary>
    public static string GetEpSealData(int sealId, string psw)
    {
        string[] seal = ReadSeal(sealId, psw);
        return seal == null ? "" : seal[1];
    }

    /// <summary>Writes a new seal under a number not yet used: "1", else "0".</summary>
    public static string MakeSeal(int sealId, string sealData, string psw)
    {
        return File.Exists(SealFile(sealId)) ? "0" : WriteSeal(sealId, sealData, psw);
    }

    /// <summary>Replaces the data of a seal whose password is given: "1", else "0".</summary>
    public static string ModSeal(int sealId, string sealData, string psw)
    {
        return ReadSeal(sealId, psw) == null ? "0" : WriteSeal(sealId, sealData, psw);
    }

    /// <summary>
    /// Makes a seal from an image file under the next free number and returns that number ("0" when
    /// the image is missing). The key keeps the image (base64); the PDF path is not used by the stand-in.
    /// </summary>
    public static string MakeNewSeal(string filePath, string pdfPath, string psw)
    {
        if (!File.Exists(filePath)) return "0";
        int id = 1;
        while (File.Exists(SealFile(id))) id++;
        WriteSeal(id, Convert.ToBase64String(File.ReadAllBytes(filePath)), psw);
        return id.ToString();
    }
}
