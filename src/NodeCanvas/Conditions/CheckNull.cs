using NodeCanvas.Variables;
using UnityEngine;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Quests")]
    [Description("Checks if the GameObject is null")]
    [Name("Is Null")]
    public class CheckNull : ConditionTask
    {
        public BBGameObject value;

        protected override string info
        {
            get { return value + " == null"; }
        }

        protected override bool OnCheck()
        {
            return value.value == null;
        }
    }
}
#endif
