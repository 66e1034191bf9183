/*
 * Unit event category narrowed to the COMM sub-category.
 */
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Comm 
{
    public class EventsCommCategory : UnitEventsCategory
    {
        public EventsCommCategory() : base(UnitEventsCategory.EventsSubCategory.COMM)
        {
        }
    }
}
