using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    /// <summary>
    /// A file-tree browser: shows the current folder's sub-folders (buttons that open them), its files and the
    /// folder actions; ".." goes back up to the parent folder.
    /// </summary>
    public class TreeSelectorGuiElement<TFile, TFolder>
    {
        private readonly Func<TFile, string> _fnFileLabel;

        private readonly Func<TFolder, string> _fnFolderLabel;

        private readonly Func<TFolder, IEnumerable<TFile>> _fnFiles;

        private readonly Func<TFolder, IEnumerable<TFolder>> _fnFolders;

        private readonly Action<List<TFile>> _fnSort;

        private readonly Stack<TFolder> _parents = new Stack<TFolder>();

        private List<TFile> _files;

        private List<TFolder> _folders;

        public TreeSelectorGuiElement(TFolder root, Func<TFile, string> fnFileLabel, Func<TFolder, string> fnFolderLabel,
            Func<TFolder, IEnumerable<TFile>> fnFiles, Func<TFolder, IEnumerable<TFolder>> fnFolders, Action<List<TFile>> fnSort)
        {
            _fnFileLabel = fnFileLabel;
            _fnFolderLabel = fnFolderLabel;
            _fnFiles = fnFiles;
            _fnFolders = fnFolders;
            _fnSort = fnSort;
            CurrentSource = root;
            Refresh();
        }

        public TFolder CurrentSource { get; private set; }

        public List<TreeSelectorTextAction<TFolder, TFolder>> SourceActions { get; } = new List<TreeSelectorTextAction<TFolder, TFolder>>();

        /// <summary>
        /// Reads the current folder's sub-folders and files again.
        /// </summary>
        public void Refresh()
        {
            _folders = _fnFolders(CurrentSource).ToList();
            _files = _fnFiles(CurrentSource).ToList();
            _fnSort(_files);
        }

        public void OnGui()
        {
            GUILayout.Label(_fnFolderLabel(CurrentSource));
            bool up = _parents.Count > 0 && GUILayout.Button("..");
            TFolder opened = default;
            bool open = false;
            foreach (TFolder folder in _folders)
            {
                if (GUILayout.Button(_fnFolderLabel(folder)))
                {
                    opened = folder;
                    open = true;
                }
            }
            foreach (TFile file in _files)
            {
                GUILayout.Label(_fnFileLabel(file));
            }
            foreach (TreeSelectorTextAction<TFolder, TFolder> action in SourceActions)
            {
                action.OnGui(CurrentSource, CurrentSource);
            }
            if (open)
            {
                _parents.Push(CurrentSource);
                CurrentSource = opened;
                Refresh();
            }
            else if (up)
            {
                CurrentSource = _parents.Pop();
                Refresh();
            }
        }
    }
}
