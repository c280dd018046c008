using Core.Properties;
using System;
using System.Resources;

namespace Multitest
{
	/// <summary>
	/// Object that presents a license
	/// </summary>
	public class License
	{
		/// <summary>
		/// Type of license
		/// </summary>
		public EType Type { get; set; }

		/// <summary>
		/// Publick Key
		/// </summary>
		public string Key { get; set; }

		/// <summary>
		/// Computer id for which license valid
		/// </summary>
		public string ID { get; set; }

		private DateTime date;
		/// <summary>
		/// Dated licens
		/// </summary>
		public DateTime Date
		{
			get{return date;}
			set
			{
				date = value;
				if (date < DateTime.Now)
				{
					Type = EType.notAvaible;
				}
			}
		}

		private int nRun;
		/// <summary>
		/// Countable license
		/// </summary>
		public int NumRun
		{
			get { return nRun; }
			set
			{
				nRun = value;
				if (nRun < 1)
				{
					Type = EType.notAvaible;
				}
			}
		}

		/// <summary>
		/// Licensor
		/// </summary>
		public string Supplier { get; set; }
		/// <summary>
		/// Licensee
		/// </summary>
		public string Company { get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public License()
		{
			date = DateTime.Now;
			NumRun = -1;
		}

		/// <summary>
		/// Converting license to string
		/// </summary>
		/// <param name="license">License to convert</param>
		/// <returns>Retrun converted string</returns>
		public static string LicenseToString(License license)
		{
      ResourceManager resourceManager = new ResourceManager(typeof(Resources));
			string info = "";
			if (!string.IsNullOrEmpty(license.Company))
			{
				info = string.Format("{0}: {1}\n\n", resourceManager.GetString("strLicensee"), license.Company);
			}
			if (!string.IsNullOrEmpty(license.Supplier))
			{
				info += string.Format("{0}: {1}\n\n", resourceManager.GetString("strLicensor"), license.Supplier);
			}
			if (license.Type != EType.avaible)
			{
				info += string.Format("{0}:\n", resourceManager.GetString("strLicLimit"));
				if (license.NumRun != -1)
				{
					info += string.Format("\t{0}: {1}\n", resourceManager.GetString("strLicNum"), license.NumRun.ToString());
				}
					info += string.Format("\t{0}: {1}", resourceManager.GetString("strLicExp"), license.Date.ToShortDateString());
			}
			else
			{
				info += resourceManager.GetString("strLicUnlim");
			}
			return info;
		}
	}
}
