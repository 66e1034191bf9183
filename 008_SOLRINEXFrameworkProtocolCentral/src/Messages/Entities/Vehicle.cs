/*
 * Groups the Vehicle messages Add, Delete and Update, tagged 1 to 3 above the class offset of 512.
 */
using SOLRINEX.Framework.Protocol.Central.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    [Offset(512)]
    public static class Vehicle
    {
        #region Properites

        [Offset(1)]
        public static readonly ICentralMessageInfo Add;
        [Offset(2)]
        public static readonly ICentralMessageInfo Delete;
        [Offset(3)]
        public static readonly ICentralMessageInfo Update;

        #endregion

        /// <summary>
        /// Runs once, before any field is first read, so CentralMessageInfo.FillFields is called
        /// then.
        /// </summary>
        static  Vehicle()
        {
            CentralMessageInfo.FillFields();
        }
    }
}
