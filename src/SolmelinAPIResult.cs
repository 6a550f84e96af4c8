/*
 * Plain data holders for service results. Each result class extends a base that carries a status
 * Code and a Desc text. Most fields start as empty strings, zero or empty lists, so readers see
 * empty values instead of null. ContactType, AdsResult, the tariff-plan, SMS-history, SMS-status,
 * call and DID item classes leave their strings null. Only PersonInfo and SMSHistoryResult hold
 * logic: contact matching and appending history pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IPPHONE4WINDOWS
{
    public class SolmelinAPIResult
    {
        /// <summary>
        /// ContactsForm treats 200 as success and 204 as no content; for any other value it shows
        /// an error row built from Code and Desc.
        /// </summary>
        public int Code = 0;
        public string Desc = "";
    }


    /// <summary>
    /// Nothing here ties nCount or dTotalPrice to the numbers list; each is filled on its own.
    /// </summary>
    public class TariffsResult : SolmelinAPIResult 
	{
		public List<NumberItem> numbers = new List<NumberItem>();
		public int nCount = 0;
		public double dTotalPrice = 0.0;
		public bool bIsEnoughMoney = false;
		public string sCurrency = string.Empty;

		public class NumberItem 
		{
			public string sNumber = string.Empty;
			public string sPlace = string.Empty;
			public double dPrice = 0.0;
			public int nValidity = 0;
		}
	}

	public class UserInfoResult : SolmelinAPIResult
	{
		public string Login = string.Empty;
		public string Password = string.Empty;
		public string ProfileID = string.Empty;
		public string DisplayName = string.Empty;
		public string CountryName = string.Empty;
		public string CityName = string.Empty;
		public string Account = string.Empty;
		public double Balance = 0.0;
		public double CritBalance = 0.0;
		public string CurrencyCode = string.Empty;
		public string CurrencyShort = string.Empty;
		public string TPlanName = string.Empty;
		public string LanguageShort = string.Empty;
		public string TimeZone = string.Empty;
		public string AgentHash = string.Empty;
		public string CallerID = string.Empty;
		public string BrandCode = string.Empty;
		public bool HasAPicture = false;
		public bool HasAPassport = false;
		public bool IsMainUser = false;
		public bool IsPublicUser = false;
		public List<ContactInfo> numbers = new List<ContactInfo>();
		public string SIPNumber = string.Empty;
		public int Status = 0;
		public string AppVersion = string.Empty;
		public string AppLink = string.Empty;
	}

	public class UserBalanceResult : SolmelinAPIResult
	{
		public double Balance = 0.0;
		public double CritBalance = 0.0;
		public string CurrencyCode = string.Empty;
	}

	/// <summary>
	/// Adds no fields, so only the base status is carried; SetTPlanResult is the same.
	/// </summary>
	public class UserRegisterInfo : SolmelinAPIResult
	{
	}

	public class HistoryResult:SolmelinAPIResult
	{
		public List<Item> items = new List<Item>();

		public class Item
		{
			public long ID = 0;
			public string UID=String.Empty;
			/// <summary>
			/// The default is null, so readers must check it before use.
			/// </summary>
			public PersonInfo person = null;
			public string Direction = string.Empty;
			public string ItemTime = string.Empty;
			public int Duration = 0;
			public string Dnis = string.Empty;
			public string Ani = string.Empty;
			public string UserName = string.Empty;
			public int Cause = 0;
			public string ItemState = string.Empty;
			public int CountItems = 0;
			public bool ShowDateInHeader = false;

			public int Function = 0;
		}
	}

	/// <summary>
	/// Type is numeric. ContactsForm treats 100 to 299 as a number that can be called or texted,
	/// and FindContactType falls back to 100. IsDefault is an int, not a bool.
	/// </summary>
	public class ContactInfo
	{
		public string Contact = string.Empty;
		public int Type = 0;
		public int IsDefault = 0;
	}

	/// <summary>
	/// ContactsForm lowercases many of these strings while filtering, so their empty-string
	/// defaults must not be replaced with null.
	/// </summary>
	public class PersonInfo
	{
		public string PersonUid = string.Empty;
		public int HasPhoto = 0;
		public string FirstName = string.Empty;
		public string MiddleName = string.Empty;
		public string FamilyName = string.Empty;
		public string DisplayedName = string.Empty;
		public string Title = string.Empty;
		public string Suffix = string.Empty;
		public string LastModified = string.Empty;
		public string Company = string.Empty;
		public string Department = string.Empty;
		public string JobTitle = string.Empty;
		public string Spouse = string.Empty;
		public string Children = string.Empty;
		public string BirthDate = string.Empty;
		public string Anniversary = string.Empty;
		public string Notes = string.Empty;
		public string CountryName = string.Empty;
		public string CityName = string.Empty;
		public string Categories = string.Empty;
		public string PersonPhotoUrl = string.Empty;

		public Image PersonImage = null;
		public bool bIsProcessed = false;

		public SortedDictionary<string, Image> Images = new SortedDictionary<string, Image>();


		/// <summary>
		/// Each stored contact is lowercased but the argument is not, so the caller must pass
		/// lowercase text, as CheckFilter does. An empty argument matches any person with at least
		/// one contact.
		/// </summary>
		public bool HasContact(string contact)
		{
			if (numbers.Count == 0)
				return false;

			foreach (ContactInfo number in numbers)
			{
				if (number.Contact.ToLower().Contains(contact))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The match ignores case and exact content must be equal; with duplicates the first
		/// entry's Type wins. A return of 100 can mean either a match of Type 100 or no match at
		/// all.
		/// </summary>
		public int FindContactType(string contact)
		{
			if (numbers.Count == 0)
				return 100;

			foreach (ContactInfo number in numbers)
			{
				if (number.Contact.ToLower() == contact.ToLower())
					return number.Type;
			}
			return 100;
		}

		/// <summary>
		/// ContactsForm shows and dials element 0, so the order of this list decides which number
		/// appears on the row.
		/// </summary>
		public List<ContactInfo> numbers = new List<ContactInfo>();
	}

	public class PersonsInfoResult : SolmelinAPIResult
	{
		/// <summary>
		/// ContactsForm reads Count and iterates this list directly, so it must not be null.
		/// </summary>
		public List<PersonInfo> persons = new List<PersonInfo>();
	}

	public class ContactType
	{
		public int Id;
		public string Desc;
		public string Desc_eng;
		public string Desc_rus;
	}

	public class ContactTypesResult : SolmelinAPIResult
	{
		public List<ContactType> items = new List<ContactType>();
	}

	public class SMSHistoryResult : SolmelinAPIResult
	{
		public List<SMSHistoryItemResult> items = new List<SMSHistoryItemResult>();

		/// <summary>
		/// The string fields start as null, unlike most classes here.
		/// </summary>
		public class SMSHistoryItemResult
		{
			public string uid;
			public string direction;
			public string username;
			public string sent_at;
			public string read_at;
			public int msg_read;

			public int source;

			public string dnis;
			public string ani;

			public string message;
			public int message_size = 0;

			public int parts = 0;
			public int parts_sent = 0;

			public int state;
			public string state_desc;

			public int last_result;
			public string last_result_desc;

			public double price;
			public string crcy;
			public string crcy_nm;

			public string picture_url;
		}

		/// <summary>
		/// Items are appended in order with no duplicate check, and this result's Code and Desc
		/// stay unchanged. A null argument throws when its items are read.
		/// </summary>
		public void AddSMSItems(SMSHistoryResult new_history)
		{
			foreach (SMSHistoryItemResult val in new_history.items)
				items.Add(val);
		}
	}

	public class SenderIDsResult : SolmelinAPIResult
	{
		public List<string> Numbers = new List<string>();
	}

	public class AdsResult : SolmelinAPIResult
	{
		public string Title;
		public string Message;
		public string Link;
	}

	public class TariffPlansResult : SolmelinAPIResult
	{
		public List<TariffPlan> TariffPlans = new List<TariffPlan>();
		public class TariffPlan
		{
			public int ID;
			public string Name;
			public string Currency;
			public int BillIncr;
		}
	}

	public class SetTPlanResult : SolmelinAPIResult
	{
	}

	public class SMSSentResult : SolmelinAPIResult
	{
		public int Count = 0;
		public string UID = "";
	}

	public class SMSStatusResult : SolmelinAPIResult
	{
		public List<SMSStatusNumber> Numbers = new List<SMSStatusNumber>();

		public class SMSStatusNumber
		{
			public string UID;
			public string SentAt;
			public string Number;
			public int PartsSent;
			public int PartsCnt;
			public int Status;
			public string Desc;
		}
	}

	public class CallsHistoryResult : SolmelinAPIResult
	{
		public List<CallItem> items = new List<CallItem>();

		public class CallItem
		{
			public string Username;
			public int Id;
			public string Uid;
			public string Direction;
			public string Call;
			public string AnswerTime;
			public string WaitTime;
			public string Ani;
			public string Dnis;
			public string DID;
			public int Duration;
			public int Cause;
			public string CauseDesc;
			public string AniIP;
			public double Price;
			public double Tariff;
			public string CrcyCode;
			public string CrcyName;
			public string TPlanName;
			public int CallRating;
			public string CallRatingDesc;
		}
	}

	public class DIDListResult : SolmelinAPIResult
	{
		public List<DIDItem> items = new List<DIDItem>();

		public class DIDItem
		{
			public string Login;
			public string Did;
			public int DidType;
			public int DidStatus;
			public int LinesCount;
			public string Place;
			public string Connected;
			public string WhenCharge;
			public string MonthlyFee;
			public string Currency;
		}
	}

}
