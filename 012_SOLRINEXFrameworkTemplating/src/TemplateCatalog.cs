/*
 * Looks up and stores message templates, opening a fresh SafetyCenter2 context for each call and
 * disposing it before returning. Lookups by name and culture fall back from the full culture to
 * its language, then to en-US, and take the highest version found at each step. List results are
 * copied to arrays so they stay readable after the context closes.
 */
#pragma warning disable 1591

namespace SOLRINEX.Framework.Templating
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Transactions;
    using SOLRINEX.Framework.Utils;
    using System.Globalization;

    [PublicAPI]
    public static class TemplateCatalog
    {
        /// <summary>
        /// Used when nothing matches the requested culture; its language step then matches any
        /// culture name starting with "en".
        /// </summary>
        private static readonly CultureInfo FallbackCulture = new CultureInfo("en-US");

        #region Public template methods

        public static MessageTemplate GetTemplate(string name)
        {
            return GetTemplate(name, CultureInfo.CurrentUICulture);
        }

        public static MessageTemplate GetTemplate(string name, CultureInfo culture)
        {
            // Asking for "de-AT" tries "de-AT", then any culture name starting with "de" such as
            // "de-DE", then "en-US", then names starting with "en", and returns null when none
            // match.
            using (var ctx = SafetyCenter2.Create())
                return GetTemplateInternal(ctx, name, culture) ?? GetTemplateInternal(ctx, name, FallbackCulture);
        }

        static MessageTemplate GetTemplateInternal(SafetyCenter2 db, string name, CultureInfo culture)
        {
            // Sorting by Version descending before FirstOrDefault picks the newest version of the
            // match.
            var ret = db.MessageTemplates.OrderByDescending(t => t.Version).FirstOrDefault(t => t.Name == name && t.CultureName == culture.Name);
            if (ret == null)
                ret = db.MessageTemplates.OrderByDescending(t => t.Version).FirstOrDefault(t => t.Name == name && t.CultureName.StartsWith(culture.TwoLetterISOLanguageName));
            return ret;
        }

        public static MessageTemplate GetTemplate(string name, CultureInfo culture, int version)
        {
            using (var ctx = SafetyCenter2.Create())
                return ctx.MessageTemplates.SingleOrDefault(t => t.Name == name && t.CultureName == culture.Name && t.Version == version);
        }

        /// <summary>
        /// Returns all versions for all templates from all cultures
        /// </summary>
        public static IEnumerable<MessageTemplate> GetTemplates()
        {
            using (var ctx = SafetyCenter2.Create())
                return ctx.MessageTemplates.OrderBy(t => t.CultureName).ThenBy(t => t.Version).ToArray();
        }

        /// <summary>
        /// Returns all versions for a template from all cultures
        /// </summary>
        public static IEnumerable<MessageTemplate> GetTemplates(string name)
        {
            using (var ctx = SafetyCenter2.Create())
                return ctx.MessageTemplates.Where(t => t.Name == name).OrderBy(t => t.CultureName).ThenBy(t => t.Version).ToArray();
        }

        /// <summary>
        /// Returns all versions for a template from a culture
        /// </summary>
        public static IEnumerable<MessageTemplate> GetTemplates(string name, CultureInfo culture)
        {
            using (var ctx = SafetyCenter2.Create())
                return ctx.MessageTemplates.Where(t => t.Name == name && t.CultureName == culture.Name).OrderBy(t => t.Version).ToArray();
        }

        public static MessageTemplate AddTemplate(string name, CultureInfo culture, string content, bool htmlEncoded)
        {
            using (var ctx = SafetyCenter2.Create())
                using (var transaction = new TransactionScope())
                {
                    // A found previous version of 3 gives the new template version 4, and when the
                    // lookup finds nothing, numbering starts at 1.
                    var version = 1;
                    var previous = GetTemplate(name, culture);
                    if (previous != null)
                        version = previous.Version + 1;
                    var template = new MessageTemplate(name, culture, version, content, htmlEncoded);
                    ctx.MessageTemplates.AddObject(template);
                    ctx.SaveChanges();
                    // Complete lets the insert commit when the scope is disposed; an exception
                    // before this line rolls it back.
                    transaction.Complete();
                    return template;
                }
        }

        #endregion
    }
}
