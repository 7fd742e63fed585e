/*
 * Holds material definitions, read from ".material" files in "Materials", and applies them to
 * Unity renderers. Flush builds every instanced definition before any non-instanced one and then
 * rebuilds the lookup dictionary. It reports flushing run One, while Objects reports Two. After
 * flushing, lookups by runtime id or by reference assign a definition's Material as
 * sharedMaterial, either on one MeshRenderer or across a transform hierarchy down to a depth
 * limit.
 */
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Modding.Containers
{
	public class Materials : AbstractContainer<MaterialDefinition>
	{
		static Materials()
		{
			_locFile = Loc.GetFile("Modding_Containers_Materials");
		}

		public Materials(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
		{
			GameEvents.Callbacks.DispatchToMainThread(new UiCallback
			{
				_this = this
			});
		}

		protected override string DirName
		{
			get
			{
				return "Materials";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".material";
			}
		}

		public override IModComponent AddNew()
		{
			MaterialDefinition materialDefinition = new MaterialDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(materialDefinition);
			return materialDefinition;
		}

		/// <summary>
		/// Reports run One, which differs from the run Two reported by Objects.
		/// </summary>
		public override FlushingRun FlushingRun
		{
			get
			{
				return FlushingRun.One;
			}
		}

		public override void Flush()
		{
			// When Components is null, a warning is logged instead of flushing, and the dictionary
			// is still rebuilt below.
			if (base.Components != null)
			{
				// These are two passes over the same list: every instanced definition is flushed
				// before any non-instanced one. Keep that order when changing the loops.
				foreach (MaterialDefinition materialDefinition in base.Components)
				{
					if (materialDefinition.Instanced)
					{
						materialDefinition.Flush();
					}
				}
				foreach (MaterialDefinition materialDefinition in base.Components)
				{
					if (!materialDefinition.Instanced)
					{
						materialDefinition.Flush();
					}
				}
			}
			else
			{
				AdvLogger.LogWarning("Components == null in " + base.GetType().Name + "!", LogOptions.None);
			}
			// Runs after both passes, and also on the null branch.
			base.MakeTheDictionary();
		}

		public bool SetMaterialOrDisable(ComponentId id, MeshRenderer MR)
		{
			return this.SetMaterialOrDisable(id.RuntimeId, MR);
		}

		/// <summary>
		/// When found, assigns the definition's Material and returns its RemapUvsInChunkMesh flag.
		/// When not found, disables the renderer and returns false. A false result therefore does
		/// not by itself tell the caller whether the material was found.
		/// </summary>
		public bool SetMaterialOrDisable(int id, MeshRenderer MR)
		{
			MaterialDefinition materialDefinition;
			bool found;
			materialDefinition = this.FindUsingTheRuntimeId(id, out found);
			if (found)
			{
				MR.sharedMaterial = materialDefinition.Material;
				return materialDefinition.RemapUvsInChunkMesh;
			}
			MR.enabled = false;
			return false;
		}

		/// <summary>
		/// Does nothing if GO is null, the reference is not found, or the found definition has no
		/// Material. The walk starts at level 0, so maxLevels 0 changes only GO itself and
		/// maxLevels 1 changes GO and its direct children.
		/// </summary>
		public void SetMaterialOnAllLevels(GameObject GO, ReferenceToComponentId materialReference, int maxLevels)
		{
			if (GO != null)
			{
				MaterialDefinition materialDefinition;
				bool found;
				materialDefinition = this.Find(materialReference, out found);
				if (found && materialDefinition.Material != null)
				{
					this.SetMaterialOnLevel(GO.transform, materialDefinition.Material, 0, maxLevels);
				}
			}
		}

		/// <summary>
		/// Depth-first walk: sets the material on both a MeshRenderer and a SkinnedMeshRenderer if
		/// the transform has them, then recurses into each child at level + 1. With maxLevels 2,
		/// levels 0, 1 and 2 are changed, and a call at level 3 returns at once.
		/// </summary>
		private void SetMaterialOnLevel(Transform Parent, Material material, int level, int maxLevels)
		{
			if (level > maxLevels)
			{
				return;
			}
			MeshRenderer meshRenderer = Parent.GetComponent<MeshRenderer>();
			if (meshRenderer != null)
			{
				meshRenderer.sharedMaterial = material;
			}
			SkinnedMeshRenderer skinnedMeshRenderer = Parent.GetComponent<SkinnedMeshRenderer>();
			if (skinnedMeshRenderer != null)
			{
				skinnedMeshRenderer.sharedMaterial = material;
			}
			level++;
			foreach (Transform child in Parent)
			{
				this.SetMaterialOnLevel(child, material, level, maxLevels);
			}
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_Materials", "Materials", true), new ToolTip(_locFile.Get("Section_Materials_Tip", "Define a material which is a collection of textures and a shader.", true), 200f));
			}

			public Materials _this;
		}
	}
}
