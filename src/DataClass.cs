/*
 * Keeps the client-side data of a phone application in one shared object: user info and balance,
 * the contact list, call history, DID and access number lists, contact photos and country flags.
 * Request methods ask the SolmelinAPI singleton and pass an On* method as the callback; each
 * callback stores the reply, clears its in-flight flag and raises OnUserInfoUpdated,
 * OnContactsUpdated or OnHistoryEvent. Sign-in runs as a chain of callbacks, each starting the
 * next request. Contacts are merged by UID into one list with UID and phone index maps, which the
 * lookups and the per-size photo cache read. Init and the Set* image-list methods have to run
 * before the flag, contact-type and action image lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.Drawing;

namespace IPPHONE4WINDOWS
{
    /// <summary>
    /// One shared instance, reached through getInstance, holds all state below; the request flags,
    /// index maps and cached lists are plain fields read and written by both the request methods
    /// and the API callbacks.
    /// </summary>
    class DataClass
    {
        /// <summary>
        /// Created on the first getInstance call and returned by each later call.
        /// </summary>
        private static DataClass DataClassPtr;
        public int AvatarSize = 48;
        private bool _IsInited;

        /// <summary>
        /// Taken in OnPhotoLoaded only, around the write of a loaded photo into a person's image
        /// cache.
        /// </summary>
        private Mutex PhotoMutex = new Mutex();

        // Info from Solmelin API
        UserInfoResult user_info;
        /// <summary>
        /// Both maps give the position of a person in persons.persons. They are rebuilt from
        /// scratch at the end of every setPersons, so positions stay valid after inserts, and
        /// emptied by clearPersons.
        /// </summary>
        SortedDictionary<string, int> uid2person = new SortedDictionary<string, int>();
        /// <summary>
        /// Keyed by the Contact string of each number exactly as stored; when two persons share a
        /// number, the one later in the list wins, because setPersons overwrites the key while
        /// walking in list order.
        /// </summary>
        SortedDictionary<string, int> phone2person = new SortedDictionary<string, int>();
        PersonsInfoResult persons;
        HistoryResult history;
        DIDListResult dids;
        AccessNumsListResult access_nums;

        /// <summary>
        /// In-flight flags, one per request kind; each is true from the moment its request is sent
        /// until its callback runs or the send fails.
        /// </summary>
        bool history_requesting = false;
        bool userinfo_requesting = false;
        bool userbalance_requesting = false;
        bool persons_requesting = false;
        bool dids_requesting = false;
        bool access_nums_requesting = false;

        /// <summary>
        /// Dialing prefix to a two-letter key; GetCountryFlagByNumber appends ".png" to the key to
        /// find the flag image.
        /// </summary>
        SortedDictionary<string, string> Code2Contry = new SortedDictionary<string, string>();

        public event EventHandler<HistoryEventArgs> OnHistoryEvent;
        public event EventHandler<ContactsEventArgs> OnContactsUpdated;
        public event EventHandler OnUserInfoUpdated;

        /// <summary>
        /// Starts true so the first user-info request goes through GetUserInfoOnLogin with the
        /// version strings; OnLoginUserInfo sets it false after a reply with Code 200, and later
        /// requests use GetUserInfo.
        /// </summary>
        bool IsLogginIn = true;
        public string AppVersion = String.Empty;
        public string OSVersion = String.Empty;

        /// <summary>
        /// Lower bound sent with incremental contact requests; empty until the first successful
        /// contact reply.
        /// </summary>
        private string LastUpdated = "";
        /// <summary>
        /// Time the current contact request was sent, copied into LastUpdated only if that request
        /// succeeds.
        /// </summary>
        private string PersonsRequestedAt = "";


        /// <summary>
        /// Carries the requested size, the person UID and the caller's own callback through an API
        /// photo request, so OnPhotoLoaded knows which cache slot to fill and whom to notify.
        /// </summary>
        class LoadTaskCookie
        {
            public int Size;
            public string UID;
            public SolmelinAPI.OnPhotoLoaded cbk;

            public LoadTaskCookie(int Size, string UID, SolmelinAPI.OnPhotoLoaded cbk)
            {
                this.Size = Size;
                this.UID = UID;
                this.cbk = cbk;
            }
        }

        /// <summary>
        /// Lazily creates the single instance; every other method in this class that needs the
        /// instance calls this rather than holding its own reference.
        /// </summary>
        public static DataClass getInstance()
        {
            if (DataClassPtr == null)
                DataClassPtr = new DataClass();
            return DataClassPtr;
        }

        /// <summary>
        /// Runs its body once; repeated calls return at once because _IsInited is already true.
        /// </summary>
        public void Init()
        {
            if (_IsInited)
                return;
            _IsInited = true;

            // Both the user's avatar and the default avatar start as the same built-in image,
            // until OnAvatarLoaded or OnDefPhotoLoaded replaces them.
            imgAvatar = Properties.Resources.defimg_250_2501;
            imgDefAvatar = Properties.Resources.defimg_250_2501;

            // The prefix table has to be filled before GetCountryFlagByNumber can return anything
            // but the world flag.
            InitCountriesFlags();
        }

        private ImageList CountryFlags;
        private ImageList ContactTypes;
        private ImageList ContactActions;

        /// <summary>
        /// The three image lists come from the caller and are kept by reference; the flag,
        /// contact-type and action lookups read them directly.
        /// </summary>
        public void SetCountryFlags(ImageList imglist)
        {
            CountryFlags = imglist;
        }

        public void SetContactTypes(ImageList imglist)
        {
            ContactTypes = imglist;
        }

        public void SetContactActions(ImageList imglist)
        {
            ContactActions = imglist;
        }

        /// <summary>
        /// A null image, such as a failed load, keeps the previous default instead of clearing it.
        /// </summary>
        public void OnDefPhotoLoaded(object Cookie, Image img)
        {
            if (img != null)
                imgDefAvatar = img;
        }

        public bool RequestUserInfo()
        {
            // Each *_requesting flag blocks a second request of its kind while one is in progress.
            // It is set before the request starts, as the reply may arrive at once, and cleared
            // again when the API does not return 0, meaning the request was not started.
            if (userinfo_requesting)
                return false;
            userinfo_requesting = true;
            bool started = false;

            if (IsLogginIn)
            {
                if (SolmelinAPI.getInstance().GetUserInfoOnLogin(
                    new SolmelinAPI.OnUserInfo(OnLoginUserInfo),
                    null, AppVersion, OSVersion) == 0)
                    started = true;
            }
            else
            {
                if (SolmelinAPI.getInstance().GetUserInfo(
                    new SolmelinAPI.OnUserInfo(OnLoginUserInfo),
                    null) == 0)
                    started = true;
            }

            if (!started)
                userinfo_requesting = false;
            return started;
        }

        /// <summary>
        /// Works like RequestUserInfo: returns false when a balance request is already in flight or
        /// cannot be sent; otherwise OnUserBalance receives the reply and clears the flag.
        /// </summary>
        public bool RequestUserBalance()
        {
            if (userbalance_requesting)
                return false;
            userbalance_requesting = true;

            if (SolmelinAPI.getInstance().GetUserBalance(
                new SolmelinAPI.OnUserBalance(OnUserBalance),
                null) == 0)
                return true;

            userbalance_requesting = false;
            return false;
        }

        /// <summary>
        /// Stores the object as given, including null or a reply with an error code; OnUserBalance
        /// later writes the balance fields into this same object.
        /// </summary>
        public void SetUserInfo(UserInfoResult user_info)
        {
            this.user_info = user_info;
        }

        public UserInfoResult GetUserInfo()
        {
            return user_info;
        }

        private Image imgAvatar;
        private Image imgDefAvatar;

        /// <summary>
        /// Returns the last stored avatar, the built-in image until the sign-in chain has loaded
        /// one.
        /// </summary>
        public Image GetAvatar()
        {
            return imgAvatar;
        }
        /// <summary>
        /// Start of the sign-in chain: user info, then avatar, then DID list, then access numbers.
        /// OnUserInfoUpdated fires at the end of the chain, or earlier at the first step whose
        /// request cannot be started. The user-info flag is cleared by OnAvatarLoaded, or here
        /// when the avatar request cannot be started.
        /// </summary>
        public void OnLoginUserInfo(object Cookie, UserInfoResult user_info)
        {
            // Only a successful reply ends the login phase; after a failed one, the next
            // RequestUserInfo again calls GetUserInfoOnLogin.
            if (user_info != null && user_info.Code == 200)
                IsLogginIn = false;

            SetUserInfo(user_info);
            // Requests the avatar at size 100; if the request is sent, OnAvatarLoaded continues
            // the chain and this method returns without raising the event.
            if (SolmelinAPI.getInstance().LoadAvatorPhoto(
                    new SolmelinAPI.OnPhotoLoaded(OnAvatarLoaded),
                    null, 100) == 0)
            {
                return;
            }
            userinfo_requesting = false;
            if (OnUserInfoUpdated != null)
                OnUserInfoUpdated(this, null);
        }

        /// <summary>
        /// Second link of the sign-in chain; runs for both a loaded and a failed avatar, so the
        /// chain goes on to the DID list either way.
        /// </summary>
        public void OnAvatarLoaded(object Cookie, Image img)
        {
            // Cleared here and not in OnLoginUserInfo, so a new user-info request stays blocked
            // until the avatar step has finished.
            userinfo_requesting = false;

            // Get avatar and default
            if (img != null)
                imgAvatar = img;
            else
                imgAvatar = getInstance().GetDefImage(100);

            // If the DID list request is sent, OnDIDList carries on and the event is left to the
            // end of the chain; otherwise the listeners are told now with what has been loaded so
            // far.
            if (SolmelinAPI.getInstance().LoadDIDList(
                    new SolmelinAPI.OnDIDList(OnDIDList),
                    null) == 0)
            {
                // Marks the DID request as in flight; OnDIDList clears it.
                dids_requesting = true;
                return;
            }
            if (OnUserInfoUpdated != null)
                OnUserInfoUpdated(this, null);
        }

        /// <summary>
        /// The flag is cleared for every reply, but the balance is copied and listeners told only
        /// on Code 200. user_info has to have been stored by a user-info reply before this runs, as
        /// the balance is written into that object.
        /// </summary>
        public void OnUserBalance(object Cookie, UserBalanceResult user_balance)
        {
            userbalance_requesting = false;
            if (user_balance.Code == 200)
            {
                user_info.Balance = user_balance.Balance;
                user_info.CritBalance = user_balance.CritBalance;

                // Notify sign in menu
                if (OnUserInfoUpdated != null)
                    OnUserInfoUpdated(this, null);
            }
        }

        /// <summary>
        /// Stores the reply as received, whatever its code, then starts the access number request,
        /// the last link of the chain.
        /// </summary>
        public void OnDIDList(object Cookie, DIDListResult result)
        {
            dids_requesting = false;
            dids = result;

            if (SolmelinAPI.getInstance().LoadAccessNumsList(
                    new SolmelinAPI.OnAccessNumsList(OnAccessNumsList),
                    null) == 0)
            {
                access_nums_requesting = true;
                return;
            }

            // Notify sign in menu
            if (OnUserInfoUpdated != null)
                OnUserInfoUpdated(this, null);
        }

        /// <summary>
        /// End of the sign-in chain: stores the access numbers and raises OnUserInfoUpdated.
        /// </summary>
        public void OnAccessNumsList(object Cookie, AccessNumsListResult result)
        {
            access_nums_requesting = false;
            access_nums = result;

            // Notify sign in menu
            if (OnUserInfoUpdated != null)
                OnUserInfoUpdated(this, null);
        }

        /// <summary>
        /// Returns false if a contact request is already in flight or the API refuses it. An
        /// incremental request, sending LastUpdated, is made only when asked for and when a
        /// non-empty list is already held; otherwise the lower bound is empty.
        /// </summary>
        public bool RequestPersons(bool bUpdatedOnly)
        {
            if (persons_requesting)
                return false;
            persons_requesting = true;

            string last_updated = "";
            if (bUpdatedOnly && persons != null && persons.persons.Count > 0)
            {
                last_updated = LastUpdated;
            }
            // Taken before sending, so that any change made on the server while this request is in
            // flight is newer than the stored bound and is fetched by the next incremental
            // request.
            PersonsRequestedAt = ThemeClass.getInstance().GetFormattedCurrentDateTime();

            if (SolmelinAPI.getInstance().LoadPersons(
                    new SolmelinAPI.OnPersonsLoaded(OnPersonsLoaded),
                    null, 999, last_updated) == 0)
                return true;

            persons_requesting = false;
            return false;
        }

        /// <summary>
        /// Code 200 and 204 both count as success for moving the time bound; the reply is merged in
        /// any case.
        /// </summary>
        public void OnPersonsLoaded(object Cookie, PersonsInfoResult persons)
        {
            persons_requesting = false;
            // The timestamp taken when the request was sent becomes the lower bound of later
            // incremental requests, so changes made while it was in flight are fetched next time.
            // A failed reply leaves it, so its changes are asked for again.
            if (persons.Code == 200 || persons.Code == 204)
                LastUpdated = PersonsRequestedAt;
            // Merged before the event is raised, so handlers that call GetPersons or the lookups
            // already see the new data.
            setPersons(persons);
            
            // Handlers receive the reply just loaded, which after an incremental request holds
            // only the changed persons; the merged list is what GetPersons returns.
            if (OnContactsUpdated != null)
                OnContactsUpdated(this, new ContactsEventArgs(persons, null));
        }

        /// <summary>
        /// Returns the live merged object, not a copy; setPersons and clearPersons change it in
        /// place.
        /// </summary>
        public PersonsInfoResult GetPersons()
        {
            return persons;
        }

        /// <summary>
        /// Merges a contact reply into the held list and then rebuilds both index maps. With no
        /// list held, the reply itself becomes the list, kept in the order received.
        /// </summary>
        private void setPersons(PersonsInfoResult new_persons)
        {
            if (persons == null)
            {
                persons = new_persons;
            }
            else
            {
                // Update existing
                foreach (PersonInfo p in new_persons.persons)
                {
                    // Persons already known by UID replace their old entry at the same position.
                    // This pass runs before any insert, because the positions in uid2person are
                    // those of the list before this merge.
                    if (uid2person.ContainsKey(p.PersonUid))
                    {
                        persons.persons[uid2person[p.PersonUid]] = p;
                        // Marks the reply entry so the insert pass below skips it.
                        p.bIsProcessed = true;
                    }
                }
                // Insert new
                foreach (PersonInfo np in new_persons.persons)
                {
                    if (np.bIsProcessed)
                        continue;

                    // The new person goes in before the first entry whose DisplayedName does not
                    // sort before it under string.CompareTo, which keeps a list that is already in
                    // name order in that order.
                    int index = 0;
                    foreach (PersonInfo p in persons.persons)
                    {
                        // Example: for names Ann, Bob, Dan and new Cid, index climbs to 2 at Dan
                        // and Cid is inserted there, giving Ann, Bob, Cid, Dan.
                        if (p.DisplayedName.CompareTo(np.DisplayedName) < 0)
                        {
                            index++;
                            continue;
                        }
                        else
                        {
                            persons.persons.Insert(index, np);
                            break;
                        }
                    }
                    // Reached when the loop inserted nothing: either the list is empty (index 0,
                    // Count 0) or every name sorts before the new one. For Ann, Bob, Dan and new
                    // Eve, index ends at 3, equal to Count, so Eve is appended. After an insert,
                    // Count is larger than index, so the person is not added twice.
                    if (index == persons.persons.Count)
                        persons.persons.Add(np);
                }
            }

            // Maps are rebuilt after all replacements and inserts, as each insert shifts the
            // positions of every later person.
            uid2person.Clear();
            phone2person.Clear();
            for (int i = 0; i < persons.persons.Count; i++)
            {
                PersonInfo p = persons.persons[i];
                uid2person[p.PersonUid] = i;

                foreach(ContactInfo n in p.numbers)
                {
                    phone2person[n.Contact] = i;
                }
            }
        }

        /// <summary>
        /// Empties the maps and the list object itself before dropping it, so a PersonsInfoResult
        /// taken earlier from GetPersons is emptied too; the next contact reply is then taken whole
        /// by setPersons.
        /// </summary>
        public void clearPersons()
        {
            uid2person.Clear();
            phone2person.Clear();
            
            if (persons != null)
            {
                persons.persons.Clear();
                persons = null;
            }
        }

        /// <summary>
        /// Returns the DisplayedName of the person owning the number, or the localized
        /// unknown-number text for an empty, unmatched or failing lookup.
        /// </summary>
        public string GetNameByPhone(string phone)
        {
            try
            {
                if (phone == null || phone.Length == 0)
                    return string.Empty;

                // One leading '+' is removed, so "+49301234" is looked up as "49301234"; the
                // phone2person keys have to be stored without it for this to match.
                if (phone[0] == '+')
                {
                    phone = phone.Substring(1);
                }
                if (phone2person.ContainsKey(phone))
                    return persons.persons[phone2person[phone]].DisplayedName;
            }
            catch
            {
            }

            return MainForm.GetLocString("UNKNOWN_NUMBER");
        }

        /// <summary>
        /// Looks the number up exactly as given, with no '+' removal; null for empty input, no
        /// match or any exception.
        /// </summary>
        public PersonInfo GetPersonByPhone(string Phone)
        {
            try
            {
                if (Phone == null || Phone.Length == 0)
                    return null;

                if (phone2person.ContainsKey(Phone))
                    return persons.persons[phone2person[Phone]];
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the person for a UID through uid2person, or null for an empty UID, an unknown
        /// UID or any exception.
        /// </summary>
        public PersonInfo GetPersonByUID(string UID)
        {
            try
            {
                if (UID == null || UID.Length == 0)
                    return null;

                if (uid2person.ContainsKey(UID))
                    return persons.persons[uid2person[UID]];
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns the current default avatar for every size; OnDefPhotoLoaded can replace it.
        /// </summary>
        public Image GetDefImage(int Size)
        {
            return imgDefAvatar;
        }

        /// <summary>
        /// Returns a cached photo at once when there is one; otherwise it caches the default for
        /// this person and size, starts a photo request if the person HasPhoto, and returns the
        /// default. The real image arrives later through OnPhotoLoaded and the optional cbk.
        /// </summary>
        public Image GetImageByUID(string UID, int Size = 32, SolmelinAPI.OnPhotoLoaded cbk = null)
        {
            try
            {
                if (UID == null || UID.Length == 0)
                    return GetDefImage(Size);

                // Unknown UIDs and any exception end at the default image without touching the
                // cache.
                if (uid2person.ContainsKey(UID))
                {
                    // Cache keys are the size as text, so size 32 uses "32". Since a miss stores
                    // the default image, the next call for the same person and size finds a
                    // non-null entry and does not send a second request while the first is
                    // loading. A person with no photo keeps that default entry.
                    if (persons.persons[uid2person[UID]].Images.ContainsKey(Size.ToString()) &&
                        persons.persons[uid2person[UID]].Images[Size.ToString()] != null)
                        return persons.persons[uid2person[UID]].Images[Size.ToString()];

                    // Set default image until real is loaded
                    persons.persons[uid2person[UID]].Images[Size.ToString()] = GetDefImage(Size);

                    // Needed to load image
                    if (persons.persons[uid2person[UID]].HasPhoto > 0)
                    {
                        // The cookie lets OnPhotoLoaded store the result under the same UID and
                        // size and pass it on to cbk.
                        var cookie = new LoadTaskCookie(Size, UID, cbk);
                        SolmelinAPI.getInstance().LoadPhotoByPeronsUID(new SolmelinAPI.OnPhotoLoaded(OnPhotoLoaded), cookie, cookie.UID, cookie.Size);
                    }

                    return persons.persons[uid2person[UID]].Images[Size.ToString()];

                }
            }
            catch
            {
            }

            return GetDefImage(Size);
        }

        /// <summary>
        /// Removes one leading '+', finds the person by number and defers to GetImageByUID; a
        /// number with no matching person gets the default image.
        /// </summary>
        public Image GetImageByPhone(string Phone, int Size = 32, SolmelinAPI.OnPhotoLoaded cbk = null)
        {
            try
            {
                if (Phone == null || Phone.Length == 0)
                    return GetDefImage(Size);

                if (Phone[0] == '+')
                {
                    Phone = Phone.Substring(1);
                }
                PersonInfo person = GetPersonByPhone(Phone);
                if (person != null)
                {
                    return GetImageByUID(person.PersonUid, Size, cbk);
                }
            }
            catch
            {
            }

            return GetDefImage(Size);
        }

        /// <summary>
        /// Runs when a photo request started by GetImageByUID completes. The Cookie has to be the
        /// LoadTaskCookie sent with that request.
        /// </summary>
        public void OnPhotoLoaded(object Cookie, Image img)
        {
            PhotoMutex.WaitOne();
            LoadTaskCookie LoadTask = (Cookie as LoadTaskCookie);

            // Looks the person up by UID rather than by a stored index, so the photo still reaches
            // the right entry after setPersons has reordered the list. A failed load stores null,
            // so the next GetImageByUID sees no cached image and requests the photo again. A photo
            // for a person no longer listed, or after the contacts were cleared, is not stored.
            if (persons != null && uid2person.ContainsKey(LoadTask.UID))
                persons.persons[uid2person[LoadTask.UID]].Images[LoadTask.Size.ToString()] = img;
            // The caller's callback always gets an image: the default stands in for a failed load,
            // though the cache keeps the null.
            if (img == null)
                img = GetDefImage(LoadTask.Size);
            // Released before the callback, so the caller's code runs outside the mutex.
            PhotoMutex.ReleaseMutex();

            if (LoadTask.cbk != null)
                LoadTask.cbk(null, img);
        }

        /// <summary>
        /// Returns the flag for the longest known dialing prefix of the number, the world flag when
        /// nothing matches, or null when no flag list has been set.
        /// </summary>
        public Image GetCountryFlagByNumber(string Number)
        {
            if (CountryFlags == null)
                return null;

            // Keeps digits only, so spaces, dashes, brackets and '+' are all dropped; "+1 (705)
            // 555-0100" becomes "17055550100".
            string sd = ""; // Sanitized number
            string valid = "0123456789";
            for (int i = 0; i < Number.Length; i++)
            {
                if (valid.Contains(Number[i]))
                    sd += Number[i];
            }
            Number = sd;

            // A number with no digits at all gets the world flag.
            if (Number.Length == 0)
                return CountryFlags.Images[CountryFlags.Images.IndexOfKey("_world.png")];
            if (Number[0] == '+')
                Number = Number.Substring(1);
            // A leading "00" is removed: "0049301234567" becomes "49301234567".
            if (Number.Length > 2 && Number.Substring(0, 2).Contains("00"))
                Number = Number.Substring(2);
            // An 11-digit number beginning with "8495" has its first digit replaced by 7:
            // "84951234567" becomes "74951234567", which the prefix search then matches to "7".
            if (Number.Length > 4 && Number.Substring(0, 4).Contains("8495") && Number.Length == 11)
                Number = "7" + Number.Substring(1);

            // Any six-digit number gets the "solmelin.jpg" image if that image is in the list.
            // Otherwise it falls through to the prefix search.
            if (Number.Length == 6)
            {
                int idx = CountryFlags.Images.IndexOfKey("solmelin.jpg");
                if (idx >= 0)
                    return CountryFlags.Images[idx];
            }

            // Tries the longest prefix first and shortens it one digit at a time. For
            // "17055550100", "1705" is the first hit and gives "ca" before the shorter "1" for
            // "us" is reached. The search stops at the first matching prefix: if that key has no
            // flag image, the world flag is returned rather than trying shorter prefixes.
            for (int i = Number.Length; i > 0; i--)
            {
                if (Code2Contry.ContainsKey(Number.Substring(0, i)))
                {
                    string country = "";
                    if (Code2Contry.ContainsKey(Number.Substring(0, i).ToLower()))
                        country = Code2Contry[Number.Substring(0, i).ToLower()];
                    if (country.Length > 0)
                    {
                        // Example: "49301234567" first matches "49", giving "de", so the image
                        // keyed "de.png" is returned when the list has it.
                        int idx = CountryFlags.Images.IndexOfKey(country + ".png");
                        if (idx >= 0)
                            return CountryFlags.Images[idx];
                        else
                            break;
                    }
                    else
                        break;
                }
            }

            // Not Found - show World flag
            return CountryFlags.Images[CountryFlags.Images.IndexOfKey("_world.png")];
        }

        /// <summary>
        /// Called once from Init. Longer prefixes win over shorter ones only because the lookup
        /// tries the longest first, so entries like "1705" for ca and "7701" for kz take precedence
        /// over "1" and "7".
        /// </summary>
        private void InitCountriesFlags()
        {
            Code2Contry["1"] = "us";
            Code2Contry["1705"] = "ca";
            Code2Contry["1807"] = "ca";
            Code2Contry["1416"] = "ca";
            Code2Contry["1438"] = "ca";
            Code2Contry["1604"] = "ca";
            Code2Contry["1902"] = "ca";
            Code2Contry["1250"] = "ca";
            Code2Contry["1905"] = "ca";
            Code2Contry["1581"] = "ca";
            Code2Contry["1506"] = "ca";
            Code2Contry["1819"] = "ca";
            Code2Contry["1780"] = "ca";
            Code2Contry["1418"] = "ca";
            Code2Contry["1600"] = "ca";
            Code2Contry["1867"] = "ca";
            Code2Contry["1587"] = "ca";
            Code2Contry["1450"] = "ca";
            Code2Contry["1289"] = "ca";
            Code2Contry["1613"] = "ca";
            Code2Contry["1226"] = "ca";
            Code2Contry["1519"] = "ca";
            Code2Contry["1306"] = "ca";
            Code2Contry["1709"] = "ca";
            Code2Contry["1647"] = "ca";
            Code2Contry["1778"] = "ca";
            Code2Contry["1514"] = "ca";
            Code2Contry["1204"] = "ca";
            Code2Contry["1403"] = "ca";
            Code2Contry["1242"] = "bs";
            Code2Contry["1246"] = "bb";
            Code2Contry["1264"] = "ai";
            Code2Contry["1268"] = "ag";
            Code2Contry["1284"] = "vg";
            Code2Contry["1340"] = "vi";
            Code2Contry["1345"] = "ky";
            Code2Contry["1441"] = "bm";
            Code2Contry["1473"] = "gd";
            Code2Contry["1649"] = "tc";
            Code2Contry["1664"] = "ms";
            Code2Contry["1670"] = "mp";
            Code2Contry["1671"] = "gu";
            Code2Contry["1684"] = "as";
            Code2Contry["1758"] = "lc";
            Code2Contry["1767"] = "dm";
            Code2Contry["1784"] = "vc";
            Code2Contry["1787"] = "pr";
            Code2Contry["1829"] = "do";
            Code2Contry["1868"] = "tt";
            Code2Contry["1869"] = "kn";
            Code2Contry["1876"] = "jm";
            Code2Contry["20"] = "eg";
            Code2Contry["211"] = "ss";
            Code2Contry["212"] = "ma";
            Code2Contry["213"] = "dz";
            Code2Contry["216"] = "tn";
            Code2Contry["218"] = "ly";
            Code2Contry["220"] = "gm";
            Code2Contry["221"] = "sn";
            Code2Contry["222"] = "mr";
            Code2Contry["223"] = "ml";
            Code2Contry["224"] = "gn";
            Code2Contry["225"] = "ci";
            Code2Contry["226"] = "bf";
            Code2Contry["227"] = "ne";
            Code2Contry["228"] = "tg";
            Code2Contry["229"] = "bj";
            Code2Contry["230"] = "mu";
            Code2Contry["231"] = "lr";
            Code2Contry["232"] = "sl";
            Code2Contry["233"] = "gh";
            Code2Contry["234"] = "ng";
            Code2Contry["235"] = "td";
            Code2Contry["236"] = "cf";
            Code2Contry["237"] = "cm";
            Code2Contry["238"] = "cv";
            Code2Contry["239"] = "st";
            Code2Contry["240"] = "cq";
            Code2Contry["241"] = "ga";
            Code2Contry["242"] = "cg";
            Code2Contry["243"] = "cd";
            Code2Contry["244"] = "ao";
            Code2Contry["245"] = "gw";
            Code2Contry["246"] = "dg";
            Code2Contry["247"] = "sh";
            Code2Contry["248"] = "sc";
            Code2Contry["249"] = "sd";
            Code2Contry["250"] = "rw";
            Code2Contry["251"] = "et";
            Code2Contry["252"] = "so";
            Code2Contry["253"] = "dj";
            Code2Contry["254"] = "ke";
            Code2Contry["255"] = "tz";
            Code2Contry["256"] = "ug";
            Code2Contry["257"] = "bi";
            Code2Contry["258"] = "mz";
            Code2Contry["260"] = "zm";
            Code2Contry["261"] = "mg";
            Code2Contry["262"] = "re";
            Code2Contry["263"] = "zw";
            Code2Contry["264"] = "na";
            Code2Contry["265"] = "mw";
            Code2Contry["266"] = "ls";
            Code2Contry["267"] = "bw";
            Code2Contry["268"] = "sz";
            Code2Contry["269"] = "km";
            Code2Contry["27"] = "za";
            Code2Contry["290"] = "sh";
            Code2Contry["291"] = "er";
            Code2Contry["297"] = "aw";
            Code2Contry["298"] = "fo";
            Code2Contry["299"] = "gl";
            Code2Contry["30"] = "gr";
            Code2Contry["31"] = "nl";
            Code2Contry["32"] = "be";
            Code2Contry["33"] = "fr";
            Code2Contry["34"] = "ic";
            Code2Contry["34"] = "es";
            Code2Contry["350"] = "gi";
            Code2Contry["351"] = "pt";
            Code2Contry["352"] = "lu";
            Code2Contry["353"] = "ie";
            Code2Contry["354"] = "is";
            Code2Contry["355"] = "al";
            Code2Contry["356"] = "mt";
            Code2Contry["357"] = "cy";
            Code2Contry["358"] = "fi";
            Code2Contry["359"] = "bg";
            Code2Contry["36"] = "hu";
            Code2Contry["370"] = "lt";
            Code2Contry["371"] = "lv";
            Code2Contry["372"] = "ee";
            Code2Contry["373"] = "md";
            Code2Contry["374"] = "am";
            Code2Contry["375"] = "by";
            Code2Contry["376"] = "ad";
            Code2Contry["377"] = "mc";
            Code2Contry["378"] = "sm";
            Code2Contry["379"] = "va";
            Code2Contry["380"] = "ua";
            Code2Contry["381"] = "rs";
            Code2Contry["382"] = "me";
            Code2Contry["385"] = "hr";
            Code2Contry["386"] = "si";
            Code2Contry["387"] = "ba";
            Code2Contry["389"] = "mk";
            Code2Contry["39"] = "it";
            Code2Contry["40"] = "ro";
            Code2Contry["41"] = "ch";
            Code2Contry["420"] = "cz";
            Code2Contry["421"] = "sk";
            Code2Contry["423"] = "li";
            Code2Contry["43"] = "at";
            Code2Contry["44"] = "gb";
            Code2Contry["441481"] = "gg";
            Code2Contry["45"] = "dk";
            Code2Contry["46"] = "se";
            Code2Contry["47"] = "no";
            Code2Contry["48"] = "pl";
            Code2Contry["49"] = "de";
            Code2Contry["500"] = "fk";
            Code2Contry["501"] = "bz";
            Code2Contry["502"] = "gt";
            Code2Contry["503"] = "sv";
            Code2Contry["504"] = "hn";
            Code2Contry["505"] = "ni";
            Code2Contry["506"] = "cr";
            Code2Contry["507"] = "pa";
            Code2Contry["508"] = "pm";
            Code2Contry["509"] = "ht";
            Code2Contry["51"] = "pe";
            Code2Contry["52"] = "mx";
            Code2Contry["53"] = "cu";
            Code2Contry["54"] = "ar";
            Code2Contry["55"] = "br";
            Code2Contry["56"] = "cl";
            Code2Contry["57"] = "co";
            Code2Contry["58"] = "ve";
            Code2Contry["590"] = "gp";
            Code2Contry["591"] = "bo";
            Code2Contry["592"] = "gy";
            Code2Contry["593"] = "ec";
            Code2Contry["594"] = "gf";
            Code2Contry["595"] = "py";
            Code2Contry["596"] = "mq";
            Code2Contry["597"] = "sr";
            Code2Contry["598"] = "uy";
            Code2Contry["599"] = "an";
            Code2Contry["60"] = "my";
            Code2Contry["61"] = "au";
            Code2Contry["61891"] = "cc";
            Code2Contry["62"] = "id";
            Code2Contry["63"] = "ph";
            Code2Contry["64"] = "nz";
            Code2Contry["65"] = "sg";
            Code2Contry["66"] = "th";
            Code2Contry["670"] = "tl";
            Code2Contry["672"] = "nf";
            Code2Contry["6721"] = "aq";
            Code2Contry["673"] = "bn";
            Code2Contry["674"] = "nr";
            Code2Contry["675"] = "pg";
            Code2Contry["676"] = "to";
            Code2Contry["677"] = "sb";
            Code2Contry["678"] = "vu";
            Code2Contry["679"] = "fj";
            Code2Contry["680"] = "pw";
            Code2Contry["681"] = "wf";
            Code2Contry["682"] = "ck";
            Code2Contry["683"] = "nu";
            Code2Contry["685"] = "ws";
            Code2Contry["686"] = "ki";
            Code2Contry["687"] = "nc";
            Code2Contry["688"] = "tv";
            Code2Contry["689"] = "pf";
            Code2Contry["690"] = "tk";
            Code2Contry["691"] = "fm";
            Code2Contry["692"] = "mh";
            // Four-digit prefixes under 7 for kz and ab; every other number starting with 7 falls
            // to the single-digit "7" entry.
            Code2Contry["7704"] = "kz";
            Code2Contry["7775"] = "kz";
            Code2Contry["7716"] = "kz";
            Code2Contry["7717"] = "kz";
            Code2Contry["7729"] = "kz";
            Code2Contry["7728"] = "kz";
            Code2Contry["7722"] = "kz";
            Code2Contry["7723"] = "kz";
            Code2Contry["7710"] = "kz";
            Code2Contry["7714"] = "kz";
            Code2Contry["7724"] = "kz";
            Code2Contry["7721"] = "kz";
            Code2Contry["7713"] = "kz";
            Code2Contry["7715"] = "kz";
            Code2Contry["7726"] = "kz";
            Code2Contry["7725"] = "kz";
            Code2Contry["7761"] = "kz";
            Code2Contry["7762"] = "kz";
            Code2Contry["7763"] = "kz";
            Code2Contry["7764"] = "kz";
            Code2Contry["7777"] = "kz";
            Code2Contry["7571"] = "kz";
            Code2Contry["7572"] = "kz";
            Code2Contry["7573"] = "kz";
            Code2Contry["7700"] = "kz";
            Code2Contry["7701"] = "kz";
            Code2Contry["7702"] = "kz";
            Code2Contry["7705"] = "kz";
            Code2Contry["7707"] = "kz";
            Code2Contry["7336"] = "kz";
            Code2Contry["7760"] = "kz";
            Code2Contry["7711"] = "kz";
            Code2Contry["7703"] = "kz";
            Code2Contry["7706"] = "kz";
            Code2Contry["7708"] = "kz";
            Code2Contry["7709"] = "kz";
            Code2Contry["7720"] = "kz";
            Code2Contry["7778"] = "kz";
            Code2Contry["7747"] = "kz";
            Code2Contry["7771"] = "kz";
            Code2Contry["7727"] = "kz";
            Code2Contry["7718"] = "kz";
            Code2Contry["7712"] = "kz";
            Code2Contry["7940"] = "ab";
            Code2Contry["7840"] = "ab";
            Code2Contry["7"] = "ru";
            Code2Contry["81"] = "jp";
            Code2Contry["82"] = "kr";
            Code2Contry["84"] = "vn";
            Code2Contry["850"] = "kp";
            Code2Contry["852"] = "hk";
            Code2Contry["853"] = "mo";
            Code2Contry["855"] = "kh";
            Code2Contry["856"] = "la";
            Code2Contry["86"] = "cn";
            Code2Contry["880"] = "bd";
            Code2Contry["886"] = "tw";
            Code2Contry["90"] = "tr";
            Code2Contry["91"] = "in";
            Code2Contry["92"] = "pk";
            Code2Contry["93"] = "af";
            Code2Contry["94"] = "lk";
            Code2Contry["95"] = "mm";
            Code2Contry["960"] = "mv";
            Code2Contry["961"] = "lb";
            Code2Contry["962"] = "jo";
            Code2Contry["963"] = "sy";
            Code2Contry["964"] = "iq";
            Code2Contry["965"] = "kw";
            Code2Contry["966"] = "sa";
            Code2Contry["967"] = "ye";
            Code2Contry["968"] = "om";
            Code2Contry["970"] = "ps";
            Code2Contry["971"] = "ae";
            Code2Contry["972"] = "il";
            Code2Contry["973"] = "bh";
            Code2Contry["974"] = "qa";
            Code2Contry["975"] = "bt";
            Code2Contry["976"] = "mn";
            Code2Contry["977"] = "np";
            Code2Contry["98"] = "ir";
            Code2Contry["992"] = "tj";
            Code2Contry["993"] = "tm";
            Code2Contry["994"] = "az";
            Code2Contry["995"] = "ge";
            Code2Contry["996"] = "kg";
            Code2Contry["998"] = "uz";
        }

        /// <summary>
        /// ContactTypes has to be set through SetContactTypes first. Type 101 looks for the key
        /// "icoct_101_24x24.png"; an empty list or a missing key gives null.
        /// </summary>
        public Image GetContactTypeImage(int Type)
        {
            if (ContactTypes.Images.Count == 0)
                return null;
            int nIndex = ContactTypes.Images.IndexOfKey("icoct_" + Type.ToString() + "_24x24.png");
            if (nIndex < 0)
                return null;
            return ContactTypes.Images[nIndex];
        }

        /// <summary>
        /// Codes are grouped by hundreds: 1xx phones, 2xx fax, 3xx messaging, 4xx addresses, 5xx
        /// web pages, 7xx e-mail. Only the first four phone codes are localized; the rest return
        /// fixed English text, and any other code returns "Unknown".
        /// </summary>
        public string GetContactTypeDescc(int Type)
        {
            switch (Type)
            {
                case 100: return  MainForm.GetLocString("TYPE_PHONE");
                case 101: return  MainForm.GetLocString("TYPE_MOBILE");
                case 102: return  MainForm.GetLocString("TYPE_HOME_PHONE");
                case 103: return  MainForm.GetLocString("TYPE_WORK_PHONE");
                case 104:  return "Assistant Phone";
                case 105:  return  "Car Phone";
                case 106:  return  "Pager Number";
                case 107:  return "Radio Phone";
                case 200:  return "Fax";
                case 201:  return "Home Fax";
                case 202:  return "Work Fax";
                case 300:  return "SIP";
                case 301:  return "Google Talk";
                case 302:  return "Skype";
                case 400:  return "Address";
                case 401:  return "Home address";
                case 402:  return "Work address";
                case 403:  return "Actual address";
                case 404:  return "Legal address";
                case 500:  return "WEB-page";
                case 501:  return "Personal WEB-page";
                case 502:  return "Company WEB-page";
                case 503:  return "LiveJournal";
                case 504:  return "FaceBook";
                case 505:  return "Flickr";
                case 506:  return "Last.fm";
                case 507:  return "LinkedIn";
                case 508:  return  "Plaxo";
                case 509:  return "Profeo.com.ua";
                case 510:  return "Youtube";
                case 511:  return "Twitter";
                case 512:  return "Blog";
                case 513:  return "vkontakte.ru";
                case 514:  return "Moy krug";
                case 700:  return "E-mail";
                case 701:  return "Personal E-mail";
                case 702:  return "Work E-mail";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// The action image list holds the pressed variant of each action seven positions after its
        /// normal image, so Type 2 pressed is image 9. ContactActions has to be set through
        /// SetContactActions first.
        /// </summary>
        public Image GetContactActionImg(int Type, bool Pressed = false)
        {
            if (!Pressed)
                return ContactActions.Images[Type];
            else
                return ContactActions.Images[Type + 7];
        }

        /// <summary>
        /// DateTime.Parse uses the current culture and throws FormatException for text it cannot
        /// read.
        /// </summary>
        public DateTime CreateDateOfString(string dt_str)
        {
            return DateTime.Parse(dt_str);
        }

        /// <summary>
        /// Dropping the history makes the next RequestHistory start over with a "new" request
        /// without time bounds.
        /// </summary>
        public void ClearHistory()
        {
            history = null;
        }
        /// <summary>
        /// Merges a history reply. With no history held, the reply itself becomes the history, even
        /// if its code is not 200.
        /// </summary>
        public void SetHistory(HistoryResult new_history, string mode = "new")
        {
            if (history == null)
                history = new_history;

            // A reply with any code other than 200 adds no items.
            if (new_history.Code != 200)
                return;

            history.Code = new_history.Code;
            history.Desc = new_history.Desc;

            // When the reply has just become the history, its own items only need their persons
            // looked up; merging it into itself would duplicate every item.
            if (history == new_history)
            {
                for (int i = 0; i < history.items.Count; i++)
                {
                    // Incoming calls take the person from Ani, all other directions from Dnis.
                    if (history.items[i].Direction == "IN")
                    {
                        history.items[i].person = GetPersonByPhone(history.items[i].Ani);
                    }
                    else
                    {
                        history.items[i].person = GetPersonByPhone(history.items[i].Dnis);
                    }
                }
                return;
            }

            // Any mode other than "new", including null, appends the items at the end as older
            // records.
            switch (mode)
            {
                // Insert new records to the top
                case "new":
                    {
                        for (int i = 0; i < new_history.items.Count; i++)
                        {
                            if (new_history.items[i].Direction == "IN")
                            {
                                new_history.items[i].person = GetPersonByPhone(new_history.items[i].Ani);
                            }
                            else
                            {
                                new_history.items[i].person = GetPersonByPhone(new_history.items[i].Dnis);
                            }

                            // Inserting at position i keeps the reply's order at the top: history
                            // C, D with reply A, B becomes A, B, C, D.
                            history.items.Insert(i, new_history.items[i]);
                        }
                        break;
                    }
                // Older
                default:
                    {
                        for (int i = 0; i < new_history.items.Count; i++)
                        {
                            if (new_history.items[i].Direction == "IN")
                            {
                                new_history.items[i].person = GetPersonByPhone(new_history.items[i].Ani);
                            }
                            else
                            {
                                new_history.items[i].person = GetPersonByPhone(new_history.items[i].Dnis);
                            }
                            // Appended in reply order after the existing oldest item.
                            history.items.Add(new_history.items[i]);
                        }
                        break;
                    }
            }
        }
        public HistoryResult GetHistory()
        {
            return history;
        }
        /// <summary>
        /// Both getters return null until the matching sign-in step has stored a reply.
        /// </summary>
        public DIDListResult GetDIDs()
        {
            if (dids != null)
                return dids;
            return null;
        }
        public AccessNumsListResult GetAccessNums()
        {
            if (access_nums != null)
                return access_nums;
            return null;
        }

        /// <summary>
        /// Returns 0 on every path; results reach callers only through OnHistoryEvent, and only
        /// when a request was actually sent. Any request sent while one is in flight is dropped.
        /// </summary>
        public int RequestHistory(String mode = "new")
        {
            if (history_requesting)
                return 0;

            int HistPageSize = 100;

            // The flag is set before the call and cleared in OnHistory, for an unknown mode, or
            // when the request cannot be started.
            history_requesting = true;
            int result = 0;

            // With no items held, a first page of 100 is asked for in "new" mode with no time
            // bounds, whatever mode was passed.
            if (history == null || history.items.Count == 0)
            {
                result = SolmelinAPI.getInstance().GetHistory(new SolmelinAPI.OnHistory(OnHistory), "new", "", "", HistPageSize);
            }
            else
            {
                switch (mode)
                {
                    case "new":
                        {
                            // Sends the ItemTime of items[0], the top of the list where SetHistory
                            // places new records, to fetch records beyond it.
                            result = SolmelinAPI.getInstance().GetHistory(new SolmelinAPI.OnHistory(OnHistory), mode, history.items[0].ItemTime, "", HistPageSize);
                            break;
                        }
                    case "older":
                        {
                            // Sends the ItemTime of the last item, the end where older records are
                            // appended, to fetch the page before it.
                            result = SolmelinAPI.getInstance().GetHistory(new SolmelinAPI.OnHistory(OnHistory), mode, "", history.items[history.items.Count - 1].ItemTime, HistPageSize);
                            break;
                        }
                    default:
                        {
                            // An unknown mode sends nothing; result stays 0, so the flag is
                            // cleared here rather than below.
                            history_requesting = false;
                            break;
                        }
                }
            }
            if (result != 0)
                history_requesting = false;
            return 0;
        }

        /// <summary>
        /// The Cookie, read as a string, selects the merge mode; a cookie that is not a string
        /// reads as null and its items are appended.
        /// </summary>
        public void OnHistory(object Cookie, HistoryResult result)
        {
            history_requesting = false;
            // The history is merged before the event, so handlers that call GetHistory see the new
            // items.
            SetHistory(result, Cookie as string);
            // Handlers receive the reply as loaded, not the merged history.
            OnHistoryEventHandler(new HistoryEventArgs(result, Cookie as string));
        }

        /// <summary>
        /// Virtual so a derived class can act on history replies before or instead of raising
        /// OnHistoryEvent; with no subscribers nothing is raised.
        /// </summary>
        public virtual void OnHistoryEventHandler(HistoryEventArgs a)
        {
            if (OnHistoryEvent != null)
                OnHistoryEvent(this, a);
        }
    }
}
