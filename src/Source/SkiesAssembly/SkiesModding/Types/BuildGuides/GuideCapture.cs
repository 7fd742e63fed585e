/*
 * Holds captured guide stages and copies their block placements and block data by index onto an
 * existing stage list; Reset empties the captured list.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Help.Api;
using UnityEngine;

namespace SeltaVel.Modding.Types.BuildGuides
{
    public class GuideCapture
    {
        public List <GuideElement> GuideStages { get; set; } = new List <GuideElement>();


        public void MergeIn(List <GuideElement> existing)
        {
            // Only the shorter length is walked: with 3 captured and 5 existing stages, stages 3
            // and 4 keep their old values.
            for (int i = 0; i < Mathf.Min(GuideStages.Count, existing.Count); i++)
            {
                existing[i].BlocksToPlace = GuideStages[i].BlocksToPlace;
                existing[i].BlockData     = GuideStages[i].BlockData;
            }
        }

        public void Reset()
        {
            GuideStages.Clear();
        }
    }
}
