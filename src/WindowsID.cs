/*
 * Builds a machine identifier from the first disk drive's serial number and firmware revision plus
 * an OS-version tag, MD5-hashed to lowercase hex.
 */
using System.Management;
using System.Text;
using System.Security.Cryptography;

internal sealed class WindowsID {
    public WindowsID() {}
    
    public static string getWindowsID(){
        return WindowsId();
    }
    
    private static string WindowsId()
	{
		string strDeviceId = "";
		ManagementObjectCollection mgmtObjs = (new ManagementObjectSearcher(new SelectQuery("Win32_DiskDrive"))).Get();
		bool flag = (System.Environment.OSVersion.Version.Major >= 6);
		foreach(ManagementObject mgmtObj in mgmtObjs)
		{
			strDeviceId = mgmtObj.GetPropertyValue("SerialNumber").ToString() + mgmtObj.GetPropertyValue("FirmwareRevision").ToString();
			// Only the first drive returned is used.
			break;
		}
		// With no drives, the hashed text is only this tag.
		strDeviceId = strDeviceId + ((flag) ? "V6" : "V5");
		return Checksum(strDeviceId);
	}
	
	private static string Checksum(string id)
	{
		if(id == "" || id == null)
			return "";

		MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] textToHash = Encoding.Default.GetBytes(id);
		byte[] result = md5.ComputeHash(textToHash);
		string ret = "";
		foreach (byte b in result)
		{
			// Sixteen hash bytes give 32 hex characters.
			ret += b.ToString("x2");
		}

		return ret;
	}
}
