using VtapiClr;

namespace DraraRix
{
    /// <summary>
    /// The tutorial for an area sensor: the Tutorial window, with the instructions to put the
    /// finger on the sensor.
    /// </summary>
    public class TutorialArea : Tutorial
    {
        public TutorialArea(BioFrame vtapi, ActivityMonitor activityMonitor) : base(vtapi, activityMonitor)
        {
            instructions.Text = App.GetString("ScanPut");
        }
    }
}
