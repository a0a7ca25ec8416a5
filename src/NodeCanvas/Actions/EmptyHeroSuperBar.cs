using NodeCanvas.Variables;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Description("Empties the hero's super bar instantly.")]
	[Category("BELTENIX - Quests")]
	[Name("Empty Hero Super Bar")]
	public class EmptyHeroSuperBar : ActionTask
	{
		protected override string info
        {
			get
            {
                return "Empty Hero Super Bar";
			}
		}

		protected override void OnExecute()
        {
			BELTENIX.Gameplay.Instance.Hero.Super.DrainAllTanks();

			EndAction(true);
		}
	}
}
#endif
