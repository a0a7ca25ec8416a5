using NodeCanvas.Variables;
using UnityEngine;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
    [Category("GameObject")]
    [AgentType(typeof(Transform))]
    [Name ("Get Animator In Children")]
    public class GetAnimatorInChildren : ActionTask
    {
        public BBComponent SaveAs = new BBComponent { blackboardOnly = true };

        protected override string info
        {
            get { return "Get Animator as " + SaveAs.ToString(); }
        }


        protected override void OnExecute()
        {
            var animator = agent.GetComponentInChildren<Animator>();

            SaveAs.value = animator;

            if (animator != null)
            {
                EndAction(true);
            }
            else
            {
                Debug.LogWarning("No animator found on agent!");
                
                EndAction(false);
            }
        }
    }
}
#endif
