using System;


namespace Telranix.WABContact
{
	public unsafe partial class WABContactReader : IDisposable
	{
		private static WABContactReader _instance;
		private static int _bWABLoaded;
		private static HINSTANCE__* _hWAB;
		private IAddrBook* _pAddrBook;
		private IWABObject* _pWABObj;

		/// <summary>
		/// True only when Helper.WABDllLocation gives a non-null pointer whose first character is
		/// not the terminator, so an empty path counts as absent.
		/// </summary>
		public static bool WABExists
		{
			get
			{
				char* location = Helper.WABDllLocation;
				return location != null && *location != '\0';
			}
		}

		/// <summary>
		/// Builds a Contact from nPropCount entries, each 16 bytes apart: a uint tag at offset 0
		/// and the value at offset 8. Unmatched tags are skipped, and fields with no matching tag
		/// stay unset.
		/// </summary>
		protected Contact ContactFromProp(uint nPropCount, _SPropValue* pProps)
		{
			uint num1;
			Contact contact = new Contact();
			if (0 < nPropCount)
			{
				_SPropValue* numPtr = pProps;
				for (num1 = nPropCount; num1 > 0; num1 -= 1)
				{
					byte* value = (byte*)numPtr + 8;
					switch (*(uint*)numPtr)
					{
						case 805371934:
							// This branch is skipped once either name is set, so the split result
							// never overwrites names already filled in. Names met later in the
							// array still overwrite it.
							if (contact.GivenName != null || contact.FamilyName != null)
								break;
							string s1 = new string(*(sbyte**)value);
							string s2 = "";
							string s3 = s2;
							string s4 = s2;
							// If the string cannot be split, the whole value becomes GivenName and
							// FamilyName is set to empty.
							if (ExtractGivenNameAndFamilyName(s1, ref s3, ref s4) == 0)
							{
								contact.GivenName = s1;
								contact.FamilyName = "";
								break;
							}
							contact.GivenName = s3;
							contact.FamilyName = s4;
							break;
						case 805503006:
							contact.EmailAddress = new string(*(sbyte**)value);
							break;
						case 973471774:
							contact.GivenName = new string(*(sbyte**)value);
							break;
						case 973602846:
							contact.OfficePhone = new string(*(sbyte**)value);
							break;
						case 973668382:
							contact.HomePhone = new string(*(sbyte**)value);
							break;
						case 974192670:
							contact.FamilyName = new string(*(sbyte**)value);
							break;
						case 974913566:
							contact.MobilePhone = new string(*(sbyte**)value);
							break;
						case 975437854:
							contact.OfficeFax = new string(*(sbyte**)value);
							break;
						case 975503390:
							contact.HomeFax = new string(*(sbyte**)value);
							break;
						case 975568926:
							contact.Country = new string(*(sbyte**)value);
							break;
						case 975634462:
							contact.Locality = new string(*(sbyte**)value);
							break;
						case 975699998:
							contact.State = new string(*(sbyte**)value);
							break;
						case 975765534:
							contact.StreetAddress = new string(*(sbyte**)value);
							break;
						case 975831070:
							contact.PostalCode = new string(*(sbyte**)value);
							break;
						case 977338432:
							// The low and high 32-bit halves are joined into one FILETIME tick
							// count. For example, high 1 and low 5 give 4294967296 + 5 =
							// 4294967301.
							contact.WeddingAnniversary = DateTime.FromFileTime((long)*(uint*)(value + 4) * 4294967296L + *(uint*)value);
							break;
						case 977403968:
							contact.Birthday = DateTime.FromFileTime((long)*(uint*)(value + 4) * 4294967296L + *(uint*)value);
							break;
						case 977535006:
							contact.MiddleName = new string(*(sbyte**)value);
							break;
						case 977600542:
							contact.Title = new string(*(sbyte**)value);
							break;
						case 978911262:
							contact.HomeAddressCity = new string(*(sbyte**)value);
							break;
						case 978976798:
							contact.HomeAddressCountry = new string(*(sbyte**)value);
							break;
						case 979042334:
							contact.HomeAddressPostalCode = new string(*(sbyte**)value);
							break;
						case 979107870:
							contact.HomeAddressState = new string(*(sbyte**)value);
							break;
						case 979173406:
							contact.HomeAddressStreet = new string(*(sbyte**)value);
							break;
					}
					// This advances by the 16-byte entry stride, matching the value offset of 8
					// used above.
					numPtr = (_SPropValue*)((byte*)numPtr + 16);
				}
			}
			return contact;
		}

		/// <summary>
		/// Returns 1 and sets both outputs when the text splits into more than one piece, otherwise
		/// returns 0 and leaves them unchanged. For "a b, c" the pieces are "a", "b", "" and "c",
		/// giving family "c" and given "a b".
		/// </summary>
		protected int ExtractGivenNameAndFamilyName(string sFormattedName, ref string sGivenName, ref string sFamilyName)
		{
			char[] separator = {',', ' '};
			string[] strArray = sFormattedName.Split(separator);
			if (strArray != null)
			{
				int num = strArray.Length;
				if (num > 1)
				{
					string str = strArray[num - 1];
					sFamilyName = str;
					// The given name is everything before the last piece, with commas and spaces
					// trimmed from both ends. A trailing space leaves an empty last piece, so the
					// family name is empty.
					string str1 = sFormattedName.Substring(0, sFormattedName.Length - str.Length);
					sGivenName = str1;
					sGivenName = str1.Trim(separator);
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The constructor is private, so instances can only be created inside this class.
		/// </summary>
		private WABContactReader()
		{
			_pAddrBook = null;
			_pWABObj = null;
		}

		static WABContactReader()
		{
			_instance = null;
			_bWABLoaded = 0;
			_hWAB = null;
		}

		/// <summary>
		/// GC_CloseWAB runs only on an explicit Dispose, because the class declares no finalizer
		/// that calls Dispose(false).
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				GC_CloseWAB();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
