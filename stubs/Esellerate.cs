// Stand-in for ESELLERATECONTROL365Lib, a licence and purchase service that is not rebuilt here.
// It knows no serial: every serial is refused and every purchase ends unpaid, as if cancelled.
namespace ESELLERATECONTROL365Lib
{
	public class eSellerClass
	{
		public int ValidateSerialNumber(string serialNumber, string esellerNumber, string name, string password)
		{
			return -1;
		}

		public int Purchase(string publisherID, string esellerID, string previewID, string errorUrl, string openingTitle, string openingText, int showFolder, string trackingID, string affiliateID, string couponID, string activationID, string extraData)
		{
			return -1;
		}

		public int GetSerialNumberCount()
		{
			return 0;
		}

		public string GetSerialNumber(int index)
		{
			return "";
		}
	}
}
