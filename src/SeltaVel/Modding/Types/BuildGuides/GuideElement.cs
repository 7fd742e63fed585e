/*
 * Describes one build-guide stage: localisable name, description and extra note, raw block data,
 * and a list of GE entries. Each entry gives a block reference, an integer local position, a
 * rotation and whether it is added for this step only, carried into later steps or removed.
 * Newtonsoft.Json builds instances through the parameterless constructor.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SeltaVel.Core.JsonPlus;
using SeltaVel.Core.Id;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Core.Types;
using UnityEngine;

namespace SeltaVel.Modding.Types.BuildGuides
{
	public class GuideElement
	{
		public enum GuideChangeType
		{
			None,
			Add,
			Remove
		}

		public byte[] BlockData { get; set; }

		public List<GE> BlocksToPlace { get; set; } = new List<GE>();

		public LocalStringScraped Name { get; set; } = new LocalStringScraped("");

		public LocalStringScraped Description { get; set; } = new LocalStringScraped("");

		public LocalStringScraped ExtraNote { get; set; } = new LocalStringScraped("");

		public Guid LocalisationIdentifier { get; set; } = Guid.Empty;

		[JsonConstructor]
		public GuideElement()
		{
		}

		public GuideElement(string name)
		{
			Name.ScrapableEnglish = name;
		}

		/// <summary>
		/// Makes an independent copy by JSON round-trip without reference preservation. It then
		/// blanks the copy's localisation tags and identifier so it does not reuse the source's
		/// localisation entries.
		/// </summary>
		public GuideElement DeepCopy()
		{
			GuideElement copy = this.UseJsonToDeepCopy(Newtonsoft.Json.PreserveReferencesHandling.None);
			copy.Name.TagAndKey = "";
			copy.Description.TagAndKey = "";
			copy.ExtraNote.TagAndKey = "";
			copy.LocalisationIdentifier = Guid.Empty;
			return copy;
		}

		public class GE
		{
			public Vector3i LocalPosition { get; set; }

			public GuideChangeType ChangeType { get; set; } = GuideChangeType.None;

			public ReferenceToComponentId ItemReference { get; set; }

			public Quaternion LocalRotation { get; set; }

			public GE()
			{
				ItemReference = new ReferenceToComponentId();
				LocalRotation = Quaternion.identity;
			}
		}
	}
}
