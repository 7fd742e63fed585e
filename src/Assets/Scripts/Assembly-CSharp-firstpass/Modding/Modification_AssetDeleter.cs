/*
 * Decides which files in a set may be removed and asks the player before deleting each of the
 * rest. The constructor wraps every path in an Asset; DontDelete then marks files as used by name,
 * and DeleteUnsaved, called after all such marking, queues one confirmation popup per unmarked
 * file. Files ending in .meta are always kept.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Special.PopUps;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SeltaVel.Modding {
  public class AssetDeleter {
    public static ILocFile _locFile;
    private List<Asset> Assets = new List<Asset>();

    static AssetDeleter() {
      _locFile = Loc.GetFile("Modding_AssetDeleter");
    }

    public AssetDeleter(string[] allFiles) {
      foreach (string filePath in allFiles)
        Assets.Add(new Asset(filePath));
    }

    public void DontDelete(string fileName, string reason) {
      // Tags every asset whose name matches, so several files with the same name in different
      // folders are all kept.
      Assets.ForEach(t => t.TagAsUsed(fileName, reason));
    }

    public void DeleteUnsaved() {
      foreach (Asset asset in Assets.Where(t => !t.Saved)) {
        // Each file gets its own popup; the file is deleted only when that popup is confirmed, and
        // nothing happens if it is declined.
        GuiPopUp.Instance.Add(new PopupConfirmation(_locFile.Format("Popup_Delete", "Delete {0}", asset.FileName), _locFile.Format("Popup_Delete_Tip", "Are you sure you want to delete {0}?", asset.File.FullName), confirmed => {
          if (!confirmed)
            return;

          asset.File.Delete();
        }, _locFile.Get("Popup_Delete_Delete", "Delete"), _locFile.Get("Popup_Delete_LeaveItAlone", "Leave it alone")));
      }
    }

    public class Asset {
      public FileInfo File;

      public string FileName { get; }

      public bool Saved { get; private set; }

      public string SaveReason { get; private set; }

      public Asset(string filePath) {
        FileName = Path.GetFileName(filePath);
        File = new FileInfo(filePath);
        var extension = Path.GetExtension(filePath);

        // The check is case-sensitive, so a ".META" extension is not kept by this rule.
        if (extension == ".meta") {
          Saved = true;
          SaveReason = "A meta file";
        }
      }

      public void TagAsUsed(string fileName, string reason) {
        // The first reason that saved an asset is kept; later matches do not overwrite it.
        if (Saved) return;

        // Compares only the bare file name, ignoring case under the current culture; a full path
        // passed as fileName would never match.
        if (FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase)) {
          Saved = true;
          SaveReason = reason;
        }
      }
    }
  }
}
