/*
 * Groups the current install's gachas by promo id into one view per promo. Each view holds a
 * single-pull entity and a multi-pull entity. Steps come from the multi-pull entity, while the
 * active window and the remaining time come from the single-pull entity.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Ecs;
using NodaTime;

public class GachaView
{
	public SharedEntity SinglePull;

	public SharedEntity MultiPull;

	public static List<GachaView> GachaViews()
	{
		List<GachaView> views = new List<GachaView>();
		SharedSystemPool systemPool = GalnoVex.ClientContext.Default().EntityManager.GetSystemPool(GalnoVex.GameInstalls.Current.Id);
		List<SharedEntity> allGachas = systemPool.GachaSystem.GetEntities().ToList();
		foreach (KeyValuePair<string, List<SharedEntity>> promoGachas in systemPool.GachaSystem.GetGachasByPromoId())
		{
			GachaView gachaView = new GachaView();
			// A later gacha of the same kind in a promo overwrites the earlier one. A kind with no
			// gacha leaves its field null.
			foreach (SharedEntity gacha in promoGachas.Value)
			{
				List<SharedEntity> gachaStepsForEntity = systemPool.GachaSystem.GetGachaStepsForEntity(gacha.Id);
				if (IsMultiPull(gachaStepsForEntity))
				{
					gachaView.MultiPull = gacha;
				}
				else
				{
					gachaView.SinglePull = gacha;
				}
			}
			views.Add(gachaView);
		}
		return views;
	}

	private static bool IsMultiPull(List<SharedEntity> steps)
	{
		// A gacha counts as multi-pull if any of its steps has a reward with a bonus roll. A gacha
		// with no steps counts as single.
		return steps.Any((SharedEntity s) => s.GachaStepReward.HasBonusRoll());
	}

	public List<GachaStep> GachaSteps()
	{
		SharedSystemPool systemPool = GalnoVex.ClientContext.Default().EntityManager.GetSystemPool(GalnoVex.GameInstalls.Current.Id);
		return (from s in systemPool.GachaSystem.GetGachaStepsForEntity(MultiPull.Id)
			select s.GachaStep).ToList();
	}

	public bool IsActive()
	{
		return SinglePull.TimePeriod.IsNowWithinTimePeriod();
	}

	public Period PeriodLeft()
	{
		FunTime now = new FunTime();
		FunTime periodEnd = new FunTime(SinglePull.TimePeriod.End);
		// Limited to minutes, so two hours left comes out as 120 minutes rather than 2 hours. The
		// result is negative once the end has passed.
		return Period.Between(now.CurrentDateTime.LocalDateTime, periodEnd.CurrentDateTime.LocalDateTime, PeriodUnits.Minutes);
	}
}
