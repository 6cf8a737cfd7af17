using System.Windows.Controls;

namespace DraraRix
{
    /// <summary>
    /// A CheckBox that is disabled when its setting is set by policy, like PolicyControledTextBox.
    /// PolicyName is the setting's policy value name, as App.IsOverridenByPolicy takes it.
    /// </summary>
    public class PolicyControledCheckBox : CheckBox
    {
        private string _policyName;

        public string PolicyName
        {
            get
            {
                return _policyName;
            }
            set
            {
                _policyName = value;
                CoerceValue(IsEnabledProperty);
            }
        }

        /// <summary>
        /// Combined with the enabled state given by the parent and by bindings.
        /// </summary>
        protected override bool IsEnabledCore
        {
            get
            {
                return base.IsEnabledCore && (_policyName == null || !App.IsOverridenByPolicy(_policyName));
            }
        }
    }
}
