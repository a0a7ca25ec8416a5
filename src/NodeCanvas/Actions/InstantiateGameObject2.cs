using NodeCanvas.Variables;
using UnityEngine;

#if NODE_CANVAS_INSTALLED

namespace NodeCanvas.Actions
{
    [Category("GameObject")]
    [AgentType(typeof(Transform))]
	public class InstantiateGameObject2 : ActionTask 
	{
        public BBGameObject ClonePosition;
        public BBGameObject Parent;
        public BBGameObject SaveCloneAs = new BBGameObject { blackboardOnly = true };

        protected override string info
        {
            get { return "Instantiate " + agentInfo + " at " + ClonePosition + " as " + SaveCloneAs; }
        }

        protected override void OnExecute()
        {
            // Instantiate the game object at the saved clone position, using the cloned rotation
            GameObject instantiated = GameObject.Instantiate(agent.gameObject, ClonePosition.value.transform.position, ClonePosition.value.transform.rotation);

            if (this.Parent.value != null)
            {
                instantiated.transform.SetParent(this.Parent.value.transform);
            }

            instantiated.transform.localScale = Vector3.one;

            SaveCloneAs.value = instantiated;

			EndAction(true);
        }
    }

}
#endif
