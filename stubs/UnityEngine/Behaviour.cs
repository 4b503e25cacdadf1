// Stand-in for the Unity engine: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb) mb.EnabledChanged();
            }
        }

        public bool isActiveAndEnabled => isEnabled && attachedTo != null && attachedTo.activeInHierarchy;
    }
}
