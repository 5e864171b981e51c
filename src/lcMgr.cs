/*
 * Keeps the program's licence state. On construction it loads a JSON dictionary of licence fields,
 * stored AES-encrypted in the current user's registry. post_activate then checks the required
 * keys, dates and flags, and either sets the in-memory act flag or calls deactivate, which closes
 * the main forms and shows the licence form. Valid, routine_chk and logout post the whole
 * dictionary plus a machine ID as form data to server endpoints, copy the reply fields back into
 * the dictionary and store it again. checkNow and n_checkNow give callers the act flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace StructCAD
{
	public class lcMgr
	{
        private const string RegistryKeyPath = @"Software\Zalvitro\STCAD";
        private const string LicenseValueName = "lcDt_Min";


        /// <summary>
        /// The version number is sent to the server as "vx" and appears in the status text from
        /// get_sts.
        /// </summary>
        private readonly double vx = 1.0;
        public LcMgrForm form;

        /// <summary>
        /// This is the in-memory result of the licence checks. Only post_activate, routine_chk,
        /// Valid, logout and deactivate change it.
        /// </summary>
        private bool act;

		private DrawingLibrary lib;

		public Main main_obj;

        /// <summary>
        /// The endpoint strings are held reversed, and each use passes them through rev first.
        /// </summary>
        private string tg_ap_r = "/esnecil-etadilav/ipa/sml/elpmaxe.gnisnecil//:sptth";

        private string tg_ap_out = "/senihcam-resu/tuogol/ipa/sml/elpmaxe.gnisnecil//:sptth";

        private string tg_ap_dt = "/emitetad/ipa/sml/elpmaxe.gnisnecil//:sptth";

		/// <summary>
		/// The same dictionary holds the credentials and the licence fields. It is serialized whole
		/// both to the registry and as the request body, so every key added here is also sent to
		/// the server.
		/// </summary>
		private Dictionary<string, string> dt = new Dictionary<string, string>();

		private static readonly byte[] Key = Convert.FromBase64String("PLACEHOLDERAESKEYPLACEHOLDERAESKEYPLACEHOLD=");

		private static readonly byte[] IV = Convert.FromBase64String("PLACEHOLDERAESIVPLACEH==");

		/// <summary>
		/// The instance registers itself on both the library and the main object before load runs
		/// its checks.
		/// </summary>
		public lcMgr(DrawingLibrary library, Main obj)
		{
			lib = library;
			lib.lcMGR = this;
			obj.lcMGR = this;
			main_obj = obj;
			load();
		}

		/// <summary>
		/// Returns the instance already held by obj. A new one is created only when obj.lcMGR is
		/// null.
		/// </summary>
		public static lcMgr provideSeed(DrawingLibrary lib, Main obj)
		{
			if (obj.lcMGR == null)
			{
				return new lcMgr(lib, obj);
			}
			return obj.lcMGR;
		}

		/// <summary>
		/// Only overwrites the credential entries in memory. Nothing is stored or validated until
		/// Valid runs, which activate calls right after this.
		/// </summary>
		public void register(string eml, string pwd, string ky)
		{
            if (dt == null)
            {
                dt = new System.Collections.Generic.Dictionary<string, string>();
            }

            dt["eml"] = eml;
			dt["pwd"] = pwd;
			dt["lc_ky"] = ky;
			dt["vx"] = this.vx.ToString();
			dt["pv"] = this.rev("DACtcurtS");
		}

		public static lcMgr ld_seed(DrawingLibrary lib, Main obj)
		{
			return provideSeed(lib, obj);
		}

		public bool n_checkNow()
		{
			if (act == true)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// When inactive, a missing or disposed licence form makes it rerun post_activate.
		/// Otherwise it closes the main forms and brings the existing licence form forward. Either
		/// way it reports failure through the library and returns false.
		/// </summary>
		public bool checkNow()
		{
			if (act == true)
			{
				return true;
			}
			if (form == null)
			{
				post_activate();
			}
			else if (form.IsDisposed)
			{
				post_activate();
			}
			else
			{
                this.cl_all();
                if (form.Visible != true)
				{
					form.Show();
				}
				form.Focus();
			}
			if (lib != null)
			{
				lib.Message("Licence Check Failed!", "");
			}
			return false;
		}

		private void load()
		{
            string json = this.lc_load();

			// With no stored value the dictionary is empty, so pr_chk fails and post_activate
			// deactivates.
			if (json == null)
			{
                dt = new System.Collections.Generic.Dictionary<string, string>();
            }
			else
			{
				dt = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
			}
			post_activate();
		}

		private async Task<DateTime> current_date()
		{
			DateTime result = DateTime.Now;
			// Server time is used only when the DNS probe succeeds. Otherwise the local clock is
			// used.
			if (int_chk())
			{
				result = await GetCurrentInternetDateAsync();
			}
			return result;
		}

		private async Task<DateTime> GetCurrentInternetDateAsync()
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					string url = rev(tg_ap_dt);
					string response = await client.GetStringAsync(url);
					// The reply must be a JSON object with a "cdte" entry. Any failure, including
					// a missing key or an unparsable date, falls back to local time.
					Dictionary<string, string> dateInfo = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
					string dateString2 = dateInfo["cdte"];
					return DateTime.Parse(dateString2);
				}
			}
			catch (Exception)
			{
				return DateTime.Now;
			}
		}

		private DateTime ConvertToDateTime(string dateString)
		{
			// Stored dates must match this exact pattern, or a FormatException is thrown.
			return DateTime.ParseExact(dateString, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		private bool date_btwn(DateTime date, DateTime startDate, DateTime endDate)
		{
			// Both ends are inclusive.
			return date >= startDate && date <= endDate;
        }

		/// <summary>
		/// A licence counts only when all required keys exist and "dtl" is true. A trial or
		/// subscription licence must be within st..ed, and a perpetual licence (typ with act) is
		/// active at once. A server re-check runs only when the last confirmation date "cd" is far
		/// from now, or, for perpetual licences, when the date is outside the range.
		/// </summary>
		private void post_activate()
		{
			if (pr_chk())
			{
                // current_date runs on a pool thread and this thread blocks on Result, so its
                // awaits do not need this thread to resume.
                DateTime date = System.Threading.Tasks.Task.Run(async () => await current_date()).Result;

                System.Collections.Generic.Dictionary<string, string> dictionary = dt;

                DateTime start = ConvertToDateTime(dictionary["st"]);
				DateTime end = ConvertToDateTime(dictionary["ed"]);
				DateTime dtl = ConvertToDateTime(dictionary["cd"]);
				bool trl = bool.Parse(dictionary["trl"]);
				bool typ = bool.Parse(dictionary["typ"]);
				bool dtl2 = bool.Parse(dictionary["dtl"]);
				bool acy = bool.Parse(dictionary["act"]);
				if (dtl2)
				{
					if (trl)
					{
						if (date_btwn(date, start, end))
						{
							// ds(cd, now) counts whole days since cd. A cd 10 days ago gives 10,
							// which is at least 7, so the server is asked. A cd 3 days ago gives
							// 3, so the licence is accepted locally. A cd 6 days ahead gives -6,
							// which also forces a check.
							if (ds(dtl, date) >= 7 || ds(dtl, date) <= -5)
							{
                                this.routine_chk();
                            }
							else
							{
								act = true;
							}
							if (!act)
							{
								deactivate();
							}
						}
						else
						{
							deactivate();
						}
					}
					else if (typ && acy != false)
					{
						act = true;
						if (!date_btwn(date, start, end))
						{
                            this.routine_chk();
                            if (!act)
							{
								deactivate();
							}
						}
					}
					else if (!typ && acy)
					{
						if (date_btwn(date, start, end))
						{
							// Subscriptions use the same rule as trials, but a confirmation stays
							// good for up to 28 days.
							if (ds(dtl, date) >= 29 || ds(dtl, date) <= -5)
							{
                                this.routine_chk();
                            }
							else
							{
								act = true;
							}
							if (!act)
							{
								deactivate();
							}
						}
						else
						{
							deactivate();
						}
                    }
					else
					{
						deactivate();
					}
				}
				else
				{
					deactivate();
				}
			}
			else
			{
				deactivate();
			}
		}

		/// <summary>
		/// Clears the flag, closes the main forms and opens the licence form with a prompt.
		/// </summary>
		private void deactivate()
		{
			act = false;
            this.cl_all();
            run().message("No active StructCAD licence detected! Please activate licence.");
		}

		/// <summary>
		/// Reachability is judged by resolving a host name. Only a SocketException counts as
		/// offline, and other exceptions propagate.
		/// </summary>
		private bool int_chk()
		{
			try
			{
				Dns.GetHostEntry(rev("moc.elgoog.www"));
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		/// <summary>
		/// The 11 key names are kept reversed and turned back by rev before each lookup. The first
		/// missing key is shown through the library, and the method returns false.
		/// </summary>
		private bool pr_chk()
		{
			string[] array = new string[11]
			{
				"ts", "de", "drp", "lrt", "pyt", "ltd", "tca", "lme", "dwp", "yk_cl",
				"dc"
			};
			bool result = true;
			string[] array2 = array;
			foreach (string key in array2)
			{
				if (!dt.Keys.Contains(rev(key)))
				{
                    lib.Message(rev(key), "");
					return false;
				}
			}
			return result;
		}

		public void activate(string usr, string pwd, string lc_ky, LcMgrForm frm = null)
		{
			register(usr, pwd, lc_ky);
			Valid(frm);
		}

		private void stre_dt(string dt)
		{
			lc_store(dt);
		}

		/// <summary>
		/// For example, "abc" becomes "cba".
		/// </summary>
		private string rev(string x)
		{
			char[] array = x.ToCharArray();
			Array.Reverse(array);
			return new string(array);
		}

		public void cl_all()
		{
			if (main_obj != null)
			{
                this.cl_frm(main_obj.form);
                this.cl_frm(main_obj.AutoViewForm);
                this.cl_frm(main_obj.LayerMatchForm);
                this.cl_frm(main_obj.LayerOrderForm);
            }
		}

		/// <summary>
		/// Reuses the single licence form, recreating it if disposed, then shows and focuses it.
		/// </summary>
		public LcMgrForm run()
		{
			if (form != null)
			{
				if (form.IsDisposed)
				{
					LcMgrForm result = new LcMgrForm(this);
					form = result;
					result.Show();
					return result;
				}
				if (!form.Visible)
				{
					form.Show();
				}
				form.Focus();
				return form;
			}
			LcMgrForm result2 = new LcMgrForm(this);
			form = result2;
			result2.Show();
			return result2;
		}

		private void cl_frm(Form frm)
		{
			if (frm != null && !frm.IsDisposed)
			{
				frm.Close();
			}
		}

		/// <summary>
		/// On success it stores the server's "acty" as "act" and sets "dtl" to "false". That makes
		/// the next post_activate deactivate. The other status codes store the dictionary unchanged
		/// and report the status.
		/// </summary>
		public async void logout(LcMgrForm frm)
		{
            dt["m_id"] = get_mc();
			FormUrlEncodedContent content = new FormUrlEncodedContent(dt);
			using (HttpClient client = new HttpClient())
			{
				try
				{
					HttpResponseMessage response = await client.PostAsync(rev(tg_ap_out), content);
					string responseContent = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode)
					{
						string msg2 = (string)JObject.Parse(responseContent)["acty"];
						Dictionary<string, string> item = dt;
						item["act"] = msg2;
						item["dtl"] = "false";
						stre_dt(JsonConvert.SerializeObject(item));
						act = false;
						if (frm != null && !frm.IsDisposed)
						{
							frm.refresh();
							frm.message("Licence logout successfully!");
						}
						lib.Message("Licence logout successfully!", "");
					}
					else if (response.StatusCode == HttpStatusCode.Unauthorized)
					{
						stre_dt(JsonConvert.SerializeObject(dt));
						if (dt.Count() > 0)
						{
							if (frm != null && !frm.IsDisposed)
							{
								frm.refresh();
								frm.message("Logout failed! Invalid email or password.!");
							}
							lib.Message("Logout failed! Invalid email or password.", "");
						}
					}
					else if (response.StatusCode == HttpStatusCode.NotFound)
					{
						if (dt.Count() > 0)
						{
							stre_dt(JsonConvert.SerializeObject(dt));
							if (frm != null && !frm.IsDisposed)
							{
								frm.refresh();
                                frm.message("Logout failed!Invalid or inactive license key.");
							}
							lib.Message("Logout failed!Invalid or inactive license key.", "");
						}
					}
					else if (dt.Count() > 0)
					{
						stre_dt(JsonConvert.SerializeObject(dt));
						if (frm != null && !frm.IsDisposed)
						{
							frm.refresh();
                            frm.message($"Logout error: {response.StatusCode}");
						}
						lib.Message($"Logout error:  {response.StatusCode}", "");
					}
                }
				catch (Exception)
				{
					if (form != null && !form.IsDisposed)
					{
                        form.message("Connection failed!");
                    }
                }
			}
		}

		/// <summary>
		/// Reads typ and act from the stored dictionary before the request, with false for any
		/// missing key. Offline, it relies on the stored "act" value alone.
		/// </summary>
		private async void routine_chk()
		{
			if (int_chk())
			{
                dt["m_id"] = get_mc();
				FormUrlEncodedContent content = new FormUrlEncodedContent(dt);
				bool typ;
				if (dt.ContainsKey("typ"))
				{
					typ = bool.Parse(dt["typ"]);
				}
				else
				{
					typ = false;
				}
				bool acty;
				if (dt.ContainsKey("act"))
				{
					acty = bool.Parse(dt["act"]);
				}
				else
				{
					acty = false;
				}
				using (HttpClient client = new HttpClient())
				{
					try
					{
						HttpResponseMessage response = await client.PostAsync(rev(tg_ap_r), content);
						string responseContent = await response.Content.ReadAsStringAsync();
						// Success replaces the dates and flags with the server's values, marks
						// "dtl" true and activates.
						if (response.IsSuccessStatusCode)
						{
							JObject responseObject = JObject.Parse(responseContent);
							string st = (string)responseObject["st"];
							string ed = (string)responseObject["ed"];
							string granted = (string)responseObject["prd"];
							string status = (string)responseObject["status"];
							string type = (string)responseObject["type"];
							string acyt = (string)responseObject["acty"];
							string cre = (string)responseObject["cd"];
							Dictionary<string, string> item2 = dt;
							item2["st"] = st;
							item2["ed"] = ed;
							item2["prd"] = granted;
							item2["trl"] = status;
							item2["typ"] = type;
							item2["act"] = acyt;
							item2["dtl"] = "true";
							item2["cd"] = cre;
							item2["pid"] = (string)responseObject["pid"];
							stre_dt(JsonConvert.SerializeObject(item2));
							act = true;
						}
						else if (response.StatusCode == HttpStatusCode.Unauthorized)
						{
							dt["act"] = "false";
							dt["dtl"] = "false";
							stre_dt(JsonConvert.SerializeObject(dt));
							// The three alternatives cover every combination except typ and acty
							// both true. So a stored active perpetual licence keeps act unchanged
							// on 401, while every other licence loses it.
							if ((!typ && acty != false) || (!typ && !acty) || (typ && !acty))
							{
								act = false;
							}
						}
						else if (response.StatusCode == HttpStatusCode.NotFound)
						{
							dt["act"] = "false";
							dt["dtl"] = "false";
							stre_dt(JsonConvert.SerializeObject(dt));
							if ((!typ && acty != false) || (!typ && !acty) || (typ && !acty))
							{
								act = false;
							}
						}
						else
						{
							// For other status codes, a stored active licence stays active, but
							// "dtl" is cleared, so the next post_activate deactivates.
							if (acty)
							{
								dt["act"] = "true";
								act = true;
							}
							dt["dtl"] = "false";
							stre_dt(JsonConvert.SerializeObject(dt));
						}
					}
					catch (Exception)
					{
						lib.Message("Licence Check Failed! Connection error", "");
					}
				}
			}
			else if (bool.Parse(dt["act"]))
			{
				act = true;
			}
			else
			{
				lib.Message("Licence Check Failed! No internet", "");
			}
		}

		public string get_eml()
		{
			if (dt.ContainsKey("eml"))
			{
				return dt["eml"];
			}
			return "";
		}

		/// <summary>
		/// Uses the same gates as post_activate but never calls the server. The local act shadows
		/// the field and comes from the stored dictionary.
		/// </summary>
		public string get_sts()
		{
			string result = "Inactive";
			if (pr_chk())
			{
				DateTime date = System.Threading.Tasks.Task.Run(async () => await current_date()).Result;

                System.Collections.Generic.Dictionary<string, string> dictionary = dt;

                DateTime start = ConvertToDateTime(dictionary["st"]);
				DateTime end = ConvertToDateTime(dictionary["ed"]);
				bool trl = bool.Parse(dictionary["trl"]);
				bool typ = bool.Parse(dictionary["typ"]);
				bool dtl = bool.Parse(dictionary["dtl"]);
				bool act = bool.Parse(dictionary["act"]);
				if (dtl)
				{
					if (trl)
					{
						if (date_btwn(date, start, end))
						{
							// Days left come from ds(now, ed). For example, 12.5 days to the end
							// shows 12, because TimeSpan.Days drops the fraction.
							return "Version:" + vx + " Trial Licence Active, " + ds(date, end) + " days left";
						}
						return "Inactive";
					}
					if (typ && act)
					{
						return "Version:" + vx + " Perpectual Licence Active";
					}
					if (!typ && act)
					{
						if (date_btwn(date, start, end))
						{
							return "Version:" + vx + " Subscription Licence Active, " + ds(date, end) + " days left";
						}
						return "Inactive";
					}
					return "Inactive";
				}
				return result;
			}
			return result;
		}

		/// <summary>
		/// Takes the UUID of the first WMI Win32_ComputerSystemProduct entry. Any error returns
		/// null, and no entries returns an empty string.
		/// </summary>
		private string get_mc()
		{
			string processorId = string.Empty;
			try
			{
				ManagementObjectSearcher platform = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct");
				ManagementObjectCollection obj = platform.Get();
				foreach (ManagementObject mo in obj)
				{
					processorId = mo["UUID"].ToString();
					break;
				}
			}
			catch (Exception)
			{
				return null;
			}
			return processorId;
		}

		private int ds(DateTime d1, DateTime d2)
		{
			// Returns d2 minus d1 in whole days, truncated toward zero. A d2 36 hours before d1
			// gives -1.
			return (d2 - d1).Days;
		}

		/// <summary>
		/// This is the interactive form of routine_chk. Success stores the server's fields and
		/// activates. Each failure status marks "act" and "dtl" false, stores the dictionary and
		/// reports through frm and the library.
		/// </summary>
		public async void Valid(LcMgrForm frm = null)
		{
			dt["m_id"] = get_mc();
			FormUrlEncodedContent content = new FormUrlEncodedContent(dt);
			using (HttpClient client = new HttpClient())
			{
				try
				{
					HttpResponseMessage response = await client.PostAsync(rev(tg_ap_r), content);
					string responseContent = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode)
					{
						JObject responseObject = JObject.Parse(responseContent);
						string st = (string)responseObject["st"];
						string ed = (string)responseObject["ed"];
						string prd = (string)responseObject["prd"];
						string granted = (string)responseObject["status"];
						string type = (string)responseObject["type"];
						string acty = (string)responseObject["acty"];
						string cre = (string)responseObject["cd"];
						Dictionary<string, string> item = dt;
						item["st"] = st;
						item["ed"] = ed;
						item["prd"] = prd;
						item["trl"] = granted;
						item["typ"] = type;
						item["act"] = acty;
						item["dtl"] = "true";
						item["cd"] = cre;
						item["pid"] = (string)responseObject["pid"];
						stre_dt(JsonConvert.SerializeObject(item));
						act = true;
						if (frm != null && !frm.IsDisposed)
						{
							frm.refresh();
							frm.message("License validated successfully!");
						}
						lib.Message("License validated successfully!", "");
					}
					else if (response.StatusCode == HttpStatusCode.Unauthorized)
					{
						dt["act"] = "false";
						dt["dtl"] = "false";
						act = false;
						stre_dt(JsonConvert.SerializeObject(dt));
						if (dt.Count() > 0)
						{
							if (frm != null && !frm.IsDisposed)
							{
								frm.refresh();
								frm.message("Invalid email or password.!");
							}
							lib.Message("Invalid email or password.", "");
						}
					}
					else if (response.StatusCode == HttpStatusCode.NotFound)
					{
						if (dt.Count() > 0)
						{
							dt["act"] = "false";
							dt["dtl"] = "false";
							act = false;
							stre_dt(JsonConvert.SerializeObject(dt));
							if (frm != null && !frm.IsDisposed)
							{
								frm.refresh();
								frm.message("Invalid or inactive license key.");
							}
							lib.Message("Invalid or inactive license key.", "");
						}
					}
					else if (dt.Count() > 0)
					{
						dt["act"] = "false";
						dt["dtl"] = "false";
						act = false;
						stre_dt(JsonConvert.SerializeObject(dt));
						if (frm != null && !frm.IsDisposed)
						{
							frm.refresh();
                            frm.message($"Licence activation error: {response.StatusCode}");
                        }
						lib.Message($"Licence activation error:  {response.StatusCode}", "");
					}
				}
				catch (Exception)
				{
					if (frm != null && !frm.IsDisposed)
					{
                        frm.message("Connection Failed!");
                    }
                }
			}
		}

		/// <summary>
		/// Uses AES with the platform's default mode and padding. The writer and crypto stream must
		/// be disposed before ToArray, so the final padded block is included in the Base64 output.
		/// </summary>
		private string Encrypt(string plainText)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key;
				aes.IV = IV;
				ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
					{
						using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
						{
							streamWriter.Write(plainText);
						}
					}
					return Convert.ToBase64String(memoryStream.ToArray());
				}
			}
		}

		/// <summary>
		/// Invalid Base64 throws FormatException, and data made with another key throws a
		/// cryptographic exception. load does not catch either.
		/// </summary>
		private string Decrypt(string cipherText)
		{
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key;
				aes.IV = IV;
				ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
				using (MemoryStream memoryStream = new MemoryStream(cipherBytes))
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
					{
						using (StreamReader streamReader = new StreamReader(cryptoStream))
						{
							return streamReader.ReadToEnd();
						}
					}
				}
			}
		}

		private void lc_store(string licenseKey)
		{
			string encryptedValue = Encrypt(licenseKey);
			// CreateSubKey opens the key under the current user, or creates it if it is missing,
			// then overwrites the single stored value.
			using (RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
			{
				if (regKey != null)
				{
					regKey.SetValue(LicenseValueName, encryptedValue);
				}
			}
		}

		private string lc_load()
		{
			using (RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
			{
				// Returns null when the key or value is missing or the value is not a string, so
				// load starts empty.
				if (regKey != null && regKey.GetValue(LicenseValueName) is string encryptedValue)
				{
					return this.Decrypt(encryptedValue);
				}
			}
			return null;
		}
	}
}
