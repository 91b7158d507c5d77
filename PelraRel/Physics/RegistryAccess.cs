/*
 * Caches every value under one local-machine registry key in a Hashtable when the object is
 * constructed. Reads of that key are served from the cache, while writes go to both the registry
 * and the cache. GetRegistryValue instead reads any local-machine key directly and skips the
 * cache. One lock object guards the cache, and the shared instance is created on the first access
 * to Instance.
 */
namespace PelraRel.Physics
{
	using System;
	using System.Collections;
	using Microsoft.Win32;

	public class RegistryAccess
	{
		private static RegistryAccess m_Instance;
		// Cached Physics registry keys
		private Hashtable m_saPhysicsRegKeys;
		// Lock for reg keys access
		private object m_regKeysAccessLock;

		public static RegistryAccess Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new RegistryAccess();
				}
				return m_Instance;
			}		
		}

		public RegistryAccess()
		{
			// If the key is missing, the cache stays null. In that case every cached read returns
			// null, and the bool read returns false.
			RegistryKey access = Registry.LocalMachine.OpenSubKey("SOFTWARE\\AGILENT\\SA\\PHYSICS");
			m_regKeysAccessLock = new object();
			if (access != null)
			{
				try
				{
					// Get values for all Physics registry keys
					string[] valueNames = access.GetValueNames();
					if (valueNames != null && valueNames.Length > 0)
					{
						System.Threading.Monitor.Enter(m_regKeysAccessLock);
						m_saPhysicsRegKeys = new Hashtable();
						foreach (string key in valueNames)
						{
							// Empty value names are skipped, and so are values that read back as
							// null.
							if (key.Length > 0)
							{
								object value = access.GetValue(key);
								if (value != null)
								{
									m_saPhysicsRegKeys.Add(key, value);
								}
							}
						}
						System.Threading.Monitor.Exit(m_regKeysAccessLock);
					}
				}
				finally
				{
					access.Close();
				}
			}
		}

		public bool SetStringSAPhysicsRegistryValue(string name, string value)
		{
			// The key is opened writable. If it does not exist, nothing is written and the method
			// returns false.
			RegistryKey access = Registry.LocalMachine.OpenSubKey("SOFTWARE\\AGILENT\\SA\\PHYSICS", RegistryKeyPermissionCheck.ReadWriteSubTree);
			if (access != null)
			{
				try
				{
					lock (m_regKeysAccessLock)
					{
						// Flush (set) registry value first.
						access.SetValue(name, value);
						// Update cached Physics key
						m_saPhysicsRegKeys[name] = value;
						return true;
					}
				}
				catch
				{
					// Any exception, whether from the registry write or from the cache update,
					// ends in false.
					return false;
				}
				finally
				{
					access.Close();
				}
			}
			return false;
		}

		// Get any registry value under the local machine hive
		public object GetRegistryValue(string subKey, string keyName)
		{
			object returnobj = null;
			RegistryKey access = Registry.LocalMachine.OpenSubKey(subKey);
			if (access != null)
			{
				try
				{
					returnobj = access.GetValue(keyName);
				}
				finally
				{
					access.Close();
				}
			}
			return returnobj;
		}

		// Get Agilent\SA\Physics Registry value from cache
		public object GetSAPhysicsRegistryValue(string keyName)
		{
			object returnobj = null;
			System.Threading.Monitor.Enter(m_regKeysAccessLock);
			if (m_saPhysicsRegKeys != null && m_saPhysicsRegKeys.ContainsKey(keyName))
			{
				returnobj = m_saPhysicsRegKeys[keyName];
			}
			System.Threading.Monitor.Exit(m_regKeysAccessLock);
			return returnobj;
		}

		public bool GetBoolSAPhysicsRegistryValue(string keyName)
		{
			bool returnbool = false;
			object returnobj = this.GetSAPhysicsRegistryValue(keyName);
			if (returnobj != null)
			{
				string s = returnobj.ToString();
				// Any text other than exactly "0" or "false" counts as true. So a stored "False"
				// or "no" reads as true, and a missing key reads as false.
				if (s != null && !s.Equals("0") && !s.Equals("false"))
				{
					returnbool = true;
				}
			}
			return returnbool;
		}

		public string GetStringSAPhysicsRegistryValue(string keyName)
		{
			string returnstr = null;
			object returnobj = this.GetSAPhysicsRegistryValue(keyName);
			if (returnobj != null)
			{
				// Non-string values come back as their ToString text; for example, a DWORD value
				// of 1 becomes "1".
				returnstr = returnobj.ToString();
			}
			return returnstr;
		}
	}
}
