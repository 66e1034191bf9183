/*
 * Maps one stored message template as an Entity Framework entity and hands it to the rest of the
 * templating code. Each property setter reports the change before and after storing the value, so
 * the owning context can track edits. Templater reads Content, HtmlEncoded and CacheKey when
 * CreateMessage is called, so a template must carry a nonzero ID before it can render.
 * TemplateCatalog builds instances through the public constructor and reads them through the
 * SafetyCenter2 context.
 */
#pragma warning disable 1591

namespace SOLRINEX.Framework.Templating
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Globalization;

    /// <summary>
    /// The entity key is the triple Name, CultureName, Version, not ID, so two rows may share a
    /// name as long as culture or version differ.
    /// </summary>
    [Serializable]
    [EdmEntityTypeAttribute(NamespaceName = "SafetyCenter2Model", Name = "MessageTemplate")]
    [DataContractAttribute(IsReference = true)]
    [PublicAPI]
    public class MessageTemplate : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new MessageTemplate object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static MessageTemplate CreateMessageTemplate(global::System.Int32 id, global::System.String name, global::System.String cultureName, global::System.Int32 version, global::System.String content, global::System.Boolean htmlEncoded)
        {
            // Assigning through the properties rather than the fields runs each setter's change
            // reporting and null checks.
            MessageTemplate messageTemplate = new MessageTemplate();
            messageTemplate.ID = id;
            messageTemplate.Name = name;
            messageTemplate.CultureName = cultureName;
            messageTemplate.Version = version;
            messageTemplate.Content = content;
            messageTemplate.HtmlEncoded = htmlEncoded;
            return messageTemplate;
        }
        #endregion

        #region Primitive Properties

        private int _ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value, "ID");
                ReportPropertyChanged("ID");
            }
        }

        private string _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // The key setters skip reporting when the value is unchanged, while Content and
                // HtmlEncoded report on every assignment.
                if (_Name != value)
                {
                    ReportPropertyChanging("Name");
                    // Passing false marks the string as non-nullable, so a null name is rejected
                    // here rather than at save time.
                    _Name = StructuralObject.SetValidValue(value, false, "Name");
                    ReportPropertyChanged("Name");
                }
            }
        }

        private string _CultureName;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public string CultureName
        {
            get
            {
                return _CultureName;
            }
            set
            {
                if (_CultureName != value)
                {
                    ReportPropertyChanging("CultureName");
                    _CultureName = StructuralObject.SetValidValue(value, false, "CultureName");
                    ReportPropertyChanged("CultureName");
                }
            }
        }

        private int _Version;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (_Version != value)
                {
                    ReportPropertyChanging("Version");
                    _Version = StructuralObject.SetValidValue(value, "Version");
                    ReportPropertyChanged("Version");
                }
            }
        }

        private string _Content;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public string Content
        {
            get
            {
                return _Content;
            }
            set
            {
                ReportPropertyChanging("Content");
                _Content = StructuralObject.SetValidValue(value, false, "Content");
                ReportPropertyChanged("Content");
            }
        }

        private bool _HtmlEncoded;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool HtmlEncoded
        {
            get
            {
                return _HtmlEncoded;
            }
            set
            {
                ReportPropertyChanging("HtmlEncoded");
                _HtmlEncoded = StructuralObject.SetValidValue(value, "HtmlEncoded");
                ReportPropertyChanged("HtmlEncoded");
            }
        }

        #endregion
        
        #region Regular properties

        private string _cacheKey;
        public string CacheKey
        {
            get
            {
                // An ID of 0 marks a template not yet stored, and reading the key then throws
                // instead of building one.
                if (ID == 0)
                {
                    throw new Exception("This template has not been added to the database yet and therefore has no key.");
                }
                // The key is built on first read and kept, so changing Name, CultureName or
                // Version afterwards leaves the old key in place.
                if (_cacheKey==null)
                    lock (this)
                    {
                        // For Name "Welcome", CultureName "en-US" and Version 2 this gives
                        // "SC2.MessageTemplates:Welcome_en-US_2", the key Templater uses for its
                        // compiled-template cache.
                        _cacheKey = string.Format("SC2.MessageTemplates:{0}_{1}_{2}", Name, CultureName, Version);
                    }
                return _cacheKey;
            }
        }
        public CultureInfo Culture
        {
            // Turns the stored name back into a culture; a name the system does not know makes
            // GetCultureInfo throw.
            get { return CultureInfo.GetCultureInfo(CultureName); }
            // Only the culture's name is stored, for example "de-DE", and a null value throws when
            // its Name is read.
            set { CultureName = value.Name; }
        }

        #endregion
        public MessageTemplate() { }

        /// <summary>
        /// Assigns Culture rather than CultureName, so the culture object is reduced to its name.
        /// ID stays 0 here, so CacheKey and CreateMessage fail until it is set.
        /// </summary>
        public MessageTemplate(string name, CultureInfo culture, int version, string content, bool htmlEncoded)
        {
            Name = name;
            Culture = culture;
            Version = version;
            Content = content;
            HtmlEncoded = htmlEncoded;
        }

        #region Public methods

        /// <summary>
        /// Rendering is delegated to Templater, which reads CacheKey and so throws for a template
        /// whose ID is 0.
        /// </summary>
        public string CreateMessage(object model)
        {
            return Templater.CreateMessage(model, this);
        }

        /// <summary>
        /// Gives for example "Welcome (en-US, v2)", with the culture shown by its name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1}, v{2})", Name, Culture, Version);
        }

        #endregion
    }
}
