namespace SOLRINEX.Framework.Templating
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SOLRINEX.Framework.Utils.Email;
    using SOLRINEX.Framework.Utils;
    using System.Net.Mail;
    using System.Globalization;

    /// <summary>
    /// Wrapper for sending templated emails.
    /// </summary>
    /// <exampleCategory EmailExamples></exampleCategory>
    [PublicAPI]
    public class TemplatingEmailService : IDisposable
    {
        private EmailSender EmailSender { get; set; }

        /// <summary>
        /// Creates the email service. I/O intensive operations.
        /// </summary>
        public TemplatingEmailService()
        {
            EmailSender = new EmailSender();
        }

        #region Send one-one

        /// <summary>
        /// Merges the message template with the model and sends it as an html encoded- or plain text e-mail, according to how the template is configured.
        /// Language is taken from current UI culture.
        /// </summary>
        /// <param name="model">The model object.</param>
        /// <param name="templateName">Name of the message template.</param>
        public void Send(object model, string templateName)
        {
            // If no template is found, null is passed on and rendering fails with a null
            // reference.
            Send(model, TemplateCatalog.GetTemplate(templateName));
        }

        /// <summary>
        /// Same as Send but sends multiple messages.
        /// </summary>
        public void Send(IEnumerable<object> models, string templateName)
        {
            Send(models, TemplateCatalog.GetTemplate(templateName));
        }

        /// <summary>
        /// Merges the message template with the model and sends it as an html encoded- or plain text e-mail, according to how the template is configured.
        /// </summary>
        /// <param name="model">The model object.</param>
        /// <param name="templateName">Name of the message template.</param>
        /// <param name="culture">Language of choice.</param>
        public void Send(object model, string templateName, CultureInfo culture)
        {
            Send(model, TemplateCatalog.GetTemplate(templateName, culture));
        }

        /// <summary>
        /// Same as Send but sends multiple messages.
        /// </summary>
        public void Send(IEnumerable<object> models, string templateName, CultureInfo culture)
        {
            Send(models, TemplateCatalog.GetTemplate(templateName, culture));
        }

        #endregion

        #region Send with template objects

        /// <summary>
        /// Merges the message template with the model and sends it as an html encoded- or plain text e-mail, according to how the template is configured.
        /// </summary>
        /// <param name="model">The model object.</param>
        /// <param name="template">The MessageTemplate to use as message basis.</param>
        public void Send(object model, MessageTemplate template)
        {
            EmailSender.Send(template.CreateMessage(model), template.HtmlEncoded);
        }

        /// <summary>
        /// Same as Send but sends multiple messages.
        /// </summary>
        public void Send(IEnumerable<object> models, MessageTemplate template)
        {
            // Each model is rendered separately; whether the send is lazy or eager is up to
            // EmailSender.
            EmailSender.Send(models.Select(template.CreateMessage), template.HtmlEncoded);
        }

        #endregion

        public void Dispose()
        {
            // Releases the sender; what happens on failure depends on TryDispose.
            EmailSender.TryDispose();
        }
    }
}
