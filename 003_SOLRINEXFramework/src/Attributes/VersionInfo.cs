/*
 * Defines an attribute, usable on any target, that records a version string, a version date, a
 * name and remarks. The shorter constructors chain into the four-argument one and pass empty
 * strings for the parts they leave out. Every setter turns null into a usable value.
 */
using System;

namespace SOLRINEX.Framework.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class VersionInfo : Attribute, IVersionInfo
    {
        private const string FMT_VERSION_DATE = "yyyy.MM.dd";

        /// <summary>
        /// Assigns through the property setters, so null arguments become empty strings and the
        /// date is reformatted; the empty date that the shorter constructors pass becomes today's
        /// UTC date.
        /// </summary>
        public VersionInfo(
            string sVer, 
            string sVerDate,
            string sName,
            string sRemarks)
        {
            Name = sName;
            Remarks = sRemarks;
            Version = sVer;
            VersionDate = sVerDate;
        }

        public VersionInfo(
            string sVer,
            string sVerDate,
            string sName)
            : this(sVer, sVerDate, sName, string.Empty)
        {
        }

        public VersionInfo(
            string sVer,
            string sVerDate)
            : this(sVer, sVerDate, string.Empty)
        {
        }

        public VersionInfo(string sVer)
            : this(sVer, string.Empty)
        {
        }

        public VersionInfo()
        {
        }

        private string m_sVersion = string.Empty;
        public string Version
        {
            get { return m_sVersion; }
            set { m_sVersion = value == null ? string.Empty : value; }
        }

        private string m_sVerDate = DateTime.UtcNow.ToString(FMT_VERSION_DATE);
        public string VersionDate
        {
            get { return m_sVerDate; }
            set
            {
                DateTime date;
                // Text that DateTime.TryParse rejects, including null or empty, falls back to the
                // current UTC date. A parsed value is stored as text and loses its time of day.
                if (!DateTime.TryParse(value, out date))
                {
                    date = DateTime.UtcNow;
                }
                m_sVerDate = date.ToString(FMT_VERSION_DATE);
            }
        }

        private string m_sName = string.Empty;
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value != null ? value : string.Empty; }
        }

        private string m_sRemarks = string.Empty;
        public string Remarks
        {
            get { return m_sRemarks; }
            set { m_sRemarks = value ?? string.Empty; }
        }
    }
}
