/*
 * Base for log channels: it keeps a typed copy of the channel configuration and a case-insensitive
 * set of tag filters, and decides for each log entry whether the subclass's send method is
 * reached. UpdateConfiguration runs from the constructor and again on each configuration reload,
 * rebuilding the filter set; SendLogMessage then checks enabled state, severity and tags before
 * handing off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrinex.Infrastructure.Logging.Sending.Config;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public abstract class BaseLoggerChannel<T> : ILogChannel where T : ILogChannelConfiguration
    {
        [Obsolete("Use Constants.TagsSeparator")]
        protected const string TagsSeparator = ",";

        protected HashSet<string> TagsFilterSet = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        protected T _channelConfiguration;
        protected ILoggingLogger _loggingLogger;

        public BaseLoggerChannel(ILogChannelConfiguration senderConfig)
        {
            UpdateConfiguration(senderConfig);
        }

        public abstract void Stop();

        public virtual string Name => _channelConfiguration?.Name;

        public virtual void SendLogMessage(ISolrinexLog log)
        {
            // An entry passes only if the channel is enabled, its severity value is not above
            // MaxSeverityToSend, and its tags satisfy the filter.
            if (!_channelConfiguration.IsEnabled || log.Severity > _channelConfiguration.MaxSeverityToSend || !IsSatisfyTagsFilter(log))
            {
                return;
            }

            SendLogMessageInternal(log);
        }

        protected bool DoFilterTags => TagsFilterSet.Any();

        protected abstract void SendLogMessageInternal(ISolrinexLog log);

        public virtual void UpdateConfiguration(ILogChannelConfiguration senderConfig)
        {
            TagsFilterSet.Clear();
            // The cast throws if the given configuration is not a T.
            _channelConfiguration = (T)senderConfig;
            // Example: "Error, Db" becomes "Error" and "Db" in the set; a null TagsFilter leaves
            // the set empty, which turns tag filtering off.
            var filters = senderConfig.TagsFilter?.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries).Select(filter => filter.Trim());
            if (filters != null)
            {
                foreach (var filter in filters)
                {
                    TagsFilterSet.Add(filter);
                }
            }
        }

        protected bool IsSatisfyTagsFilter(ISolrinexLog log)
        {
            if (!DoFilterTags)
            {
                return true;
            }

            // With filters set, an entry with null or no tags is rejected; otherwise one tag found
            // in the set, compared ignoring case, is enough.
            return log.Tags != null && log.Tags.Any() && log.Tags.Any(TagsFilterSet.Contains);
        }
    }
}
