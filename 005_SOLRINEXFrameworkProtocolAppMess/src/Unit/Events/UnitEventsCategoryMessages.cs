/*
 * Registers 21 unit event messages with the shared message container under the unit events
 * category, keeping the returned info in one property per message. Registration happens when the
 * static Messages field is initialized, which runs the private constructor and then initiate. No
 * other code can build an instance or assign the properties. Identifiers run from 1 to 21 in the
 * order of the property names.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// Registers the unit event messages that belong to no events sub-category (COMM and CONTROL
    /// have their own catalogues).
    /// </summary>
    public class UnitEventsCategoryMessages
    {
        /// <summary>
        /// Category must be declared before Messages, since initiate registers under it.
        /// </summary>
        public readonly static UnitEventsCategory Category = new UnitEventsCategory();
        /// <summary>
        /// Static fields are initialized in declaration order, so Category is already set when this
        /// constructor runs. Swapping the two lines would pass a null category to each Add.
        /// </summary>
        public readonly static UnitEventsCategoryMessages Messages = new UnitEventsCategoryMessages();

        #region The Messages

        /// <summary>
        /// Each property holds the info the container returns for its message and is set once, by
        /// initiate.
        /// </summary>
        public IAppMessageInfo ApprovalStatus
        { get; private set; }
        public IAppMessageInfo Backing
        { get; private set; }
        public IAppMessageInfo BackingStart
        { get; private set; }
        public IAppMessageInfo DriverRestPeriodUnitMessage
        { get; private set; }
        public IAppMessageInfo EcmData
        { get; private set; }
        public IAppMessageInfo EcmTrackerData
        { get; private set; }
        public IAppMessageInfo LiveIdling
        { get; private set; }
        public IAppMessageInfo LiveIdlingStatus
        { get; private set; }
        public IAppMessageInfo MEForwardCollision
        { get; private set; }
        public IAppMessageInfo MEHeadway
        { get; private set; }
        public IAppMessageInfo MELaneDeparture
        { get; private set; }
        public IAppMessageInfo MEPedestrianCollision
        { get; private set; }
        public IAppMessageInfo METampering
        { get; private set; }
        public IAppMessageInfo MobileTripMode
        { get; private set; }
        public IAppMessageInfo NoSeatbelt
        { get; private set; }
        public IAppMessageInfo NoSeatbeltStart
        { get; private set; }
        public IAppMessageInfo PostedSpeed
        { get; private set; }
        public IAppMessageInfo PostedSpeedExtended
        { get; private set; }
        public IAppMessageInfo RestAlertUnitMessage
        { get; private set; }
        public IAppMessageInfo VideoRecordButtonPressed
        { get; private set; }
        public IAppMessageInfo WrongDriverKeyMessage
        { get; private set; }

        #endregion

        /// <summary>
        /// The constructor is private, so the only instance is the one held by Messages.
        /// </summary>
        private UnitEventsCategoryMessages()
        {
            initiate();
        }

        /// <summary>
        /// Each call passes the shared Category, a ushort identifier and the message name, and each
        /// name string matches its property name.
        /// </summary>
        private void initiate()
        {
            // Identifiers stay below 0x1000, the first bit of the events sub-categories.
            ApprovalStatus = AppMessagesInfoContainer.Add(Category, (ushort)1, @"ApprovalStatus");
            // The next new message here would take identifier 22. Since 0x1000 is 4096,
            // identifiers up to 4095 stay within the limit stated above.
            Backing = AppMessagesInfoContainer.Add(Category, (ushort)2, @"Backing");
            BackingStart = AppMessagesInfoContainer.Add(Category, (ushort)3, @"BackingStart");
            DriverRestPeriodUnitMessage = AppMessagesInfoContainer.Add(Category, (ushort)4, @"DriverRestPeriodUnitMessage");
            EcmData = AppMessagesInfoContainer.Add(Category, (ushort)5, @"EcmData");
            EcmTrackerData = AppMessagesInfoContainer.Add(Category, (ushort)6, @"EcmTrackerData");
            LiveIdling = AppMessagesInfoContainer.Add(Category, (ushort)7, @"LiveIdling");
            LiveIdlingStatus = AppMessagesInfoContainer.Add(Category, (ushort)8, @"LiveIdlingStatus");
            MEForwardCollision = AppMessagesInfoContainer.Add(Category, (ushort)9, @"MEForwardCollision");
            MEHeadway = AppMessagesInfoContainer.Add(Category, (ushort)10, @"MEHeadway");
            MELaneDeparture = AppMessagesInfoContainer.Add(Category, (ushort)11, @"MELaneDeparture");
            MEPedestrianCollision = AppMessagesInfoContainer.Add(Category, (ushort)12, @"MEPedestrianCollision");
            METampering = AppMessagesInfoContainer.Add(Category, (ushort)13, @"METampering");
            MobileTripMode = AppMessagesInfoContainer.Add(Category, (ushort)14, @"MobileTripMode");
            NoSeatbelt = AppMessagesInfoContainer.Add(Category, (ushort)15, @"NoSeatbelt");
            NoSeatbeltStart = AppMessagesInfoContainer.Add(Category, (ushort)16, @"NoSeatbeltStart");
            PostedSpeed = AppMessagesInfoContainer.Add(Category, (ushort)17, @"PostedSpeed");
            PostedSpeedExtended = AppMessagesInfoContainer.Add(Category, (ushort)18, @"PostedSpeedExtended");
            RestAlertUnitMessage = AppMessagesInfoContainer.Add(Category, (ushort)19, @"RestAlertUnitMessage");
            VideoRecordButtonPressed = AppMessagesInfoContainer.Add(Category, (ushort)20, @"VideoRecordButtonPressed");
            // As with every line above, the info Add returns is kept in the property of the same
            // name, which is how callers reach this message.
            WrongDriverKeyMessage = AppMessagesInfoContainer.Add(Category, (ushort)21, @"WrongDriverKeyMessage");
        }
    }
}
