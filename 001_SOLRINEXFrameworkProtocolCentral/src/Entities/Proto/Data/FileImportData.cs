using System;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto.Data
{
    /// <summary>
    /// Proto member numbers 1 to 8 identify fields on the wire. Renumbering or reusing them breaks
    /// messages exchanged with existing peers.
    /// </summary>
    [ProtoContract]
    public class FileImportData : ProtoMessage<FileImportData>, IFileImportData
    {
        #region Members

        /// <summary>
        /// Gets the routing key.
        /// </summary>
        /// <value>
        /// The routing key.
        /// </value>
        public override int RoutingKey {
            // Always 0, so every import message routes with the same key whatever its OuId.
            get { return 0; }
        }

        /// <summary>
        /// Gets or sets the log upload trigger source.
        /// </summary>
        /// <value>
        /// The trigger source.
        /// </value>
        [ProtoMember(1)]
        public TriggerSource TriggerSource { get; set; }

        /// <summary>
        /// Gets or sets the type of the file that's being imported.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [ProtoMember(2)]
        public FileImportType Type { get; set; }
        
        /// <summary>
        /// Gets or sets the ou id.
        /// </summary>
        /// <value>
        /// The ou id.
        /// </value>
        [ProtoMember(3)]
        public int OuId { get; set; }

        /// <summary>
        /// Gets or sets the user id that uploaded the log.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        [ProtoMember(4)]
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        [ProtoMember(5)]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the upload time.
        /// </summary>
        /// <value>
        /// The upload time.
        /// </value>
        [ProtoMember(6)]
        public DateTime UploadTime { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether to use metric or imperial conversion
        /// </summary>
        /// <value>
        ///   <c>true</c> if [metric]; otherwise, <c>false</c>.
        /// </value>
        [ProtoMember(7)]
        public bool IsMetric { get; set; }

        /// <summary>
        /// Gets or sets the user culture for the file that was uploaded
        /// </summary>
        /// <value>
        /// The culture.
        /// </value>
        [ProtoMember(8)]
        public string Culture { get; set; }

        /// <summary>
        /// Determines whether the specified <see cref="FileImportData"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        protected bool Equals(FileImportData other) {
            // Leaves out IsMetric and Culture. Two requests differing only in units or culture
            // compare equal. Only reached from Equals(object) after the null check.
            return TriggerSource == other.TriggerSource && Type == other.Type && OuId == other.OuId && UserId == other.UserId && string.Equals(FilePath, other.FilePath) && UploadTime.Equals(other.UploadTime);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// Override method. <see cref="M:System.Object.Equals(object)"/>
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Compares runtime types, so a derived instance never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((FileImportData) obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// Override method. <see cref="M:System.Object.GetHashCode"/>
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // Hashes the same six fields Equals compares; change both together. The values are
            // mutable, so changing a field after adding the object to a hash set makes it
            // unfindable there. Overflow wraps silently. Example: TriggerSource 1, Type 2 gives
            // (1*397) ^ 2 = 399.
            var hashCode = (int) TriggerSource;
            hashCode = (hashCode*397) ^ (int) Type;
            hashCode = (hashCode*397) ^ OuId;
            hashCode = (hashCode*397) ^ UserId;
            // A null path adds 0, so two null paths hash alike, just as string.Equals treats them
            // as equal.
            hashCode = (hashCode*397) ^ (FilePath != null ? FilePath.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ UploadTime.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Returns this <see cref="T:System.Object"/> as a <see cref="T:System.String"/>.
        /// Override method. <see cref="M:System.Object.ToString"/>
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represent this <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString() {
            // Leaves out FilePath, TriggerSource, IsMetric and Culture. UploadTime is formatted
            // with the current culture.
            return string.Format("FileImportData - Type: {0}, OuId: {1}, UserId: {2}, Upload Time: {3}",
                Type, OuId, UserId, UploadTime);
        }

        #endregion
    }
}
