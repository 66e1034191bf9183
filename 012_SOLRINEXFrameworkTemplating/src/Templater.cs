/*
 * Renders template text with a model through RazorEngine, choosing an HTML-encoding or raw-output
 * service by the template's HtmlEncoded flag. Compiled templates are cached per managed thread,
 * then per cache key, and are recompiled when the text's hash changes. Each render sets the
 * compiled template's Model property by reflection, runs it with a new execute context, and clears
 * the model again.
 */
namespace SOLRINEX.Framework.Templating
{
    using System;
    using RazorEngine.Configuration;
    using RazorEngine.Templating;
    using System.Reflection;
    using System.Threading;
    using RazorEngine.Text;
    using System.Collections.Generic;

    [PublicAPI]
    public static class Templater
    {
        /// <summary>
        /// Default configuration, which HTML-encodes values written into the output.
        /// </summary>
        private static readonly TemplateService RazorHtml = new TemplateService();
        /// <summary>
        /// RawStringFactory writes values unencoded, for plain-text messages.
        /// </summary>
        private static readonly TemplateService RazorPlain = new TemplateService(new TemplateServiceConfiguration { EncodedStringFactory = new RawStringFactory() });

        // Store instance of IRazorTemplate as threadLocal
        private static Dictionary<int, Dictionary<string, RazorTamplateCache>> threadDict = new Dictionary<int, Dictionary<string, RazorTamplateCache>>();
        #region Public methods

        public static string CreateMessage(object model, MessageTemplate template)
        {
            return CreateMessage(model, template.Content, template.HtmlEncoded, template.CacheKey);
        }

        public static string CreateMessage(object model, string template, bool htmlEncoded, string cacheKey)
        {
               try  
               {
                   RazorTamplateCache cache;
                   Dictionary<string, RazorTamplateCache> dict;
                   // Only the outer map is shared across threads, so only it is locked; each inner
                   // map is used by its own thread alone.
                   lock (threadDict)
                   {
                       if (!threadDict.TryGetValue(Thread.CurrentThread.ManagedThreadId, out dict))
                       {
                           dict = new Dictionary<string, RazorTamplateCache>();
                           threadDict.Add(Thread.CurrentThread.ManagedThreadId, dict);
                       }
                   }
                   if (dict.TryGetValue(cacheKey, out cache))
                   {
                       var hashcode = template.GetHashCode();
                       // Changed text under the same key, such as an edited Content, gives a
                       // different hash and forces a new compile.
                       if (cache.Hashcode != hashcode)
                       {
                           cache.Template = null;
                           cache.Hashcode = hashcode;
                           cache.Template = (htmlEncoded ? RazorHtml : RazorPlain).GetTemplate(template, model, cacheKey);
                           Type typeI = cache.Template.GetType();
                           // Model is looked up by name on the compiled type; when it is absent,
                           // ModelProp stays null and the model is never assigned.
                           cache.ModelProp = typeI.GetProperty("Model");
                       }
                   }
                   else
                   {
                       cache = new RazorTamplateCache();
                       cache.Hashcode = template.GetHashCode();
                       // An execute context is created per cache entry and replaced before every run
                       // of that entry.
                       cache.Context = new ExecuteContext();
                       cache.Template = (htmlEncoded ? RazorHtml : RazorPlain).GetTemplate(template, model, cacheKey);
                       Type typeI = cache.Template.GetType();
                       cache.ModelProp = typeI.GetProperty("Model");
                       dict.Add(cacheKey, cache);
                   }
                   // Setting the model on the cached instance before each run lets one compiled
                   // template serve many models.
                   if(cache.ModelProp != null)
                    cache.ModelProp.SetValue(cache.Template, model, null);
                   cache.Context = new ExecuteContext();
                   var ret = cache.Template.Run(cache.Context);
                   // Clearing the model after the run drops the cached instance's reference to it.
                   if (cache.ModelProp != null)
                       cache.ModelProp.SetValue(cache.Template, default(object), null);
                   return ret;
                }
               catch (Exception ex)  
               {
                   // Any failure, compile errors included, is rethrown as TemplatingException with
                   // the cache key in the message and the original error as inner exception.
                   throw new TemplatingException(string.Format("Fail to perform templating for template '{0}': {1}", cacheKey, ex.Message), ex);
               }
        }

        #endregion
    }

    internal class RazorTamplateCache
    {
        public int Hashcode { get; set; }
        public ITemplate Template { get; set; }
        public PropertyInfo ModelProp { get; set; }
        public ExecuteContext Context { get; set; }
    }
}
