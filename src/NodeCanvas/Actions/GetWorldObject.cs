using NodeCanvas.Framework;
using NodeCanvas.Variables;
using BELTENIX.World;
using System;
using BELTENIX.Quests;
using UnityObject = UnityEngine.Object;
using UnityEngine;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
    [Description("Waits until a world object is loaded.")]
    [Category("BELTENIX - Quests")]
    [Name("Get World Object")]
    public class GetWorldObject : ActionTask
    {
        public WorldObject WorldObject;
        public BBGameObject Target;

		protected override string info
		{
			get
			{
                return "Get World Object" + string.Format ("\n<b>{0}</b>", WorldObject != null ? WorldObject.name : "null") ;
			}
		}

		protected override void OnExecute()
        {
            GameObject target;

            if (WorldCustomizer.Instance != null && WorldCustomizer.Instance.WorldObjectIndex.TryGetValue(this.WorldObject, out target))
            {
                this.Target.value = target;

                EndAction(true);
            }
            else
            {
                EndAction(false);
            }
        }
    }

}
#endif
