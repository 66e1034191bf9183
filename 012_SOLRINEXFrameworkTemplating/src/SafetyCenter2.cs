/*
 * Opens the Entity Framework object context that holds message templates, under the container name
 * "SafetyCenter2". Every constructor turns on lazy loading. Create is the entry point
 * TemplateCatalog uses, and it builds the context from the config connection string of that same
 * name.
 */
#pragma warning disable 1591

namespace SOLRINEX.Framework.Templating
{
    using System.Configuration;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    using SOLRINEX.Framework.Utils;
    
    
    public class SafetyCenter2 : ObjectContext
    {
        public SafetyCenter2()
            : base("name=SafetyCenter2", "SafetyCenter2")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        public SafetyCenter2(string connectionString)
            : base(connectionString, "SafetyCenter2")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        public SafetyCenter2(EntityConnection connection)
            : base(connection, "SafetyCenter2")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        #region ObjectSet Properties
        private ObjectSet<MessageTemplate> _MessageTemplates;
        public ObjectSet<MessageTemplate> MessageTemplates 
        { 
            get  
            { 
                // The set is created on first access, and the same instance is returned afterwards
                // for the life of this context.
                if ((_MessageTemplates == null))
                {
                    _MessageTemplates = base.CreateObjectSet<MessageTemplate>("MessageTemplates");
                }
                return _MessageTemplates; 
            } 
        }
        #endregion
        #region AddTo Methods
        public void AddToMessageTemplates(MessageTemplate messageTemplate)
        {
            // Queues the template for insertion on the next SaveChanges of this context.
            base.AddObject("MessageTemplates", messageTemplate);
        }
        #endregion

        public static SafetyCenter2 Create()
        {
            // A missing entry fails here with a configuration error naming the required key,
            // before any connection is attempted.
            if (ConfigurationManager.ConnectionStrings["SafetyCenter2"] == null)
                throw new ConfigurationErrorsException("You must specify a connection string named 'SafetyCenter2' in the config file in order to use templating features.");
            return new SafetyCenter2(ConfigurationManager.ConnectionStrings["SafetyCenter2"].ToEFConnectionString(null));
        }
    }
}
