/*
 * Decides whether the program may run, based on a fixed trial length and a stored eSellerate
 * serial number. The constructor reads the install date from the config store, first saving the
 * current time if none exists, then derives ExpireDate and DaysLeft. IsExpired treats a validated
 * serial as overriding the trial. Buy saves a purchased serial under SERIAL, where IsUnregistered
 * later reads it.
 */
using System;
using ESELLERATECONTROL365Lib;

namespace MISV
{
	public class Helper
	{
		public DateTime InstallDate;
		public DateTime ExpireDate;
		public int DaysLeft;

		public int TrialDays = 15;

		/// <summary>
		/// Set to false when reading or parsing the install date fails, which makes IsExpired
		/// report expired.
		/// </summary>
		private bool configured=true;

		#region Shareware Info
		private string publisherID = "PUB_PUBLISHER_ID";
		private string esellerID = "ES_ESELLER_ID";
		private string previewID = ""; //preview panel ID
		private string errorUrl= " http://www.product.example"; //error take Customer to Myappsite.com
		private string openingTitle = "Welcome";
		private string openingText = "";
		private int showFolder=0;
		private string trackingID="";
		private string affiliateID="";
		private string couponID="";
		private string activationID="";
		private string extraData="";
		#endregion

		public Helper()
		{
			string s;
			try
			{
				s=SyriLio.Core.DB.GetConfig("INSTALLDATE",true);
			
				if(s.Length==0)
				{	SyriLio.Core.DB.SetConfig("INSTALLDATE",DateTime.Now.ToString(),true);	}
			
				s=SyriLio.Core.DB.GetConfig("INSTALLDATE",true);

				InstallDate=DateTime.Parse(s);
			}
			catch(Exception)
			{
				configured=false;
			}
			// After a failed parse InstallDate keeps its default, so ExpireDate lies far in the
			// past.
			ExpireDate=InstallDate.AddDays((double.Parse(TrialDays.ToString())));
			
			TimeSpan ts=ExpireDate-DateTime.Now;
			// Days truncates toward zero, so 14.9 days left gives 14.
			DaysLeft=ts.Days;

		}

		#region Shareware
		public bool IsExpired()
		{
			if(!configured)	{return true;}

			if(!IsUnregistered())
			{	return false;	}

			if(DateTime.Now<ExpireDate)
			{return false;}

			return true;
		}
		public bool IsUnregistered()
		{
			eSellerClass esc=new eSellerClass();

			string esellerNo="";
			string pwd="SERIAL_PASSWORD";

			string s="";

			s=SyriLio.Core.DB.GetConfig("SERIAL",false);
			
			int result=esc.ValidateSerialNumber(s,esellerNo,"",pwd);
			
			// Any non-negative validation result counts as registered.
			if(result>=0)
			{
				return false;

			}
			else
			{
				return true;
			}
			
		}
		public bool Buy()
		{
			eSellerClass esc=new eSellerClass();

			int result=esc.Purchase(publisherID,esellerID,previewID,errorUrl,openingTitle,openingText,showFolder,trackingID,affiliateID,couponID,activationID,extraData);

			if(result<0)	//Canceled
			{	return false;	}

			int x=esc.GetSerialNumberCount();
			
			string s=esc.GetSerialNumber(x);
			
			SyriLio.Core.DB.SetConfig("SERIAL",s,false);

			return true;
		}
		#endregion
	}
}
