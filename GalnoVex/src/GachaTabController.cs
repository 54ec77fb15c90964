/*
 * A tab whose activation is routed by its GameObject name to a staff or executive handler. On
 * awake, it looks up the scene's GachaController.
 */
namespace GalnoVex
{
	public class GachaTabController : TabController
	{
		private GachaController GachaController;

		protected override void OnActivated()
		{
			// Names must match "StaffTab" or "ExecutiveTab" exactly. Any other tab name does
			// nothing when activated.
			if (base.gameObject.name == "StaffTab")
			{
				StaffClicked();
			}
			else if (base.gameObject.name == "ExecutiveTab")
			{
				ExecutiveClicked();
			}
		}

		protected override void OnDeactivated()
		{
			base.OnDeactivated();
		}

		protected override void OnAwake()
		{
			GachaController = UnityEngine.Object.FindObjectOfType<GachaController>();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		private void StaffClicked()
		{
		}

		private void ExecutiveClicked()
		{
		}
	}
}
