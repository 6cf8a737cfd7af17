/*
 * Adapts a GUI event callback to a stored TutorGuiEventDelegate, forwarding each Event with null
 * as the second argument.
 */
namespace LandeLix
{
    class TutorialGuiEventConverter
    {
        TutorGuiEventDelegate mpTutorGuiEvent;

        public TutorialGuiEventConverter(TutorGuiEventDelegate pTutorGuiEvent)
        {
            mpTutorGuiEvent = pTutorGuiEvent;
        }

        public void OnGuiEvent(Event evnt)
        {
            mpTutorGuiEvent.Invoke(evnt, null);
        }
    }
}
