/*
 * Draws a collapsible folder tree and tracks which folders are open and which one is current.
 * Refresh rebuilds a Node tree from the root through the caller's callbacks, descending only into
 * open folders and setting CurrentSource along the way. OnGui draws that tree, then the source
 * actions on the current folder. After drawing it applies at most one clicked toggle, then calls
 * Refresh again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    /// <summary>
    /// A file-tree browser: the root folder's tree of sub-folders (toggles that open and close them) and files,
    /// then the folder actions. The folder last opened is the current one; closing it makes its parent current.
    /// </summary>
    public class TreeSelectorGuiElement<TFile, TFolder>
    {
        private const float Indent = 20f;

        private readonly TFolder _root;

        private readonly Func<TFile, string> _fnFileLabel;

        private readonly Func<TFolder, string> _fnFolderLabel;

        private readonly Func<TFolder, IEnumerable<TFile>> _fnFiles;

        private readonly Func<TFolder, IEnumerable<TFolder>> _fnFolders;

        private readonly Action<List<TFile>> _fnSort;

        // Open folders by their path of folder labels from the root ("/A/B"); the root's path is "".
        private readonly HashSet<string> _openFolders = new HashSet<string>();

        /// <summary>
        /// The path of the current folder, in the same form as _openFolders; empty means the root.
        /// </summary>
        private string _currentPath = string.Empty;

        private Node _tree;

        public TreeSelectorGuiElement(TFolder root, Func<TFile, string> fnFileLabel, Func<TFolder, string> fnFolderLabel,
            Func<TFolder, IEnumerable<TFile>> fnFiles, Func<TFolder, IEnumerable<TFolder>> fnFolders, Action<List<TFile>> fnSort)
        {
            _root = root;
            _fnFileLabel = fnFileLabel;
            _fnFolderLabel = fnFolderLabel;
            _fnFiles = fnFiles;
            _fnFolders = fnFolders;
            _fnSort = fnSort;
            // Building the tree here gives _tree and CurrentSource values before the first OnGui.
            Refresh();
        }

        public TFolder CurrentSource { get; private set; }

        public List<TreeSelectorTextAction<TFolder, TFolder>> SourceActions { get; } = new List<TreeSelectorTextAction<TFolder, TFolder>>();

        /// <summary>
        /// Reads the open folders' sub-folders and files again; the current folder stays current while it is there.
        /// </summary>
        public void Refresh()
        {
            // The root is the fallback; Read replaces it when it reaches the folder at
            // _currentPath.
            CurrentSource = _root;
            bool found = false;
            _tree = Read(_root, string.Empty, ref found);
            // The current folder was not reached, because it was closed, removed or renamed, so
            // the root becomes current.
            if (!found)
            {
                _currentPath = string.Empty;
            }
        }

        public void OnGui()
        {
            GUILayout.Label(_fnFolderLabel(_root));
            Node toggled = null;
            // Depth 1 indents the root's entries by 20 pixels under the root label.
            DrawContents(_tree, 1, ref toggled);
            foreach (TreeSelectorTextAction<TFolder, TFolder> action in SourceActions)
            {
                // Each action receives the current folder as both of its arguments.
                action.OnGui(CurrentSource, CurrentSource);
            }
            // The tree is not changed while it is being drawn. If several toggles change in one
            // frame, only the last one drawn is applied.
            if (toggled == null)
            {
                return;
            }
            // Add returns true when the folder was closed: opening it makes it the current folder.
            if (_openFolders.Add(toggled.Path))
            {
                _currentPath = toggled.Path;
            }
            else
            {
                // Adding "/" to both sides keeps siblings with a shared prefix apart. With toggled
                // "/A", "/A/B/" starts with "/A/" but "/AB/" does not.
                bool Within(string path) => (path + "/").StartsWith(toggled.Path + "/");
                // Closing a folder also forgets its open descendants, so they show closed when it
                // is reopened.
                _openFolders.RemoveWhere(Within);
                if (Within(_currentPath))
                {
                    // The parent's path is the part before the last '/': "/A/B" gives "/A", and
                    // "/A" gives "", the root.
                    _currentPath = toggled.Path.Substring(0, toggled.Path.LastIndexOf('/'));
                }
            }
            Refresh();
        }

        private Node Read(TFolder folder, string path, ref bool found)
        {
            var node = new Node(folder, path);
            // A closed folder other than the root stays an empty node; its contents are neither
            // read nor sorted.
            if (path.Length > 0 && !_openFolders.Contains(path))
            {
                return node;
            }
            // The current folder is found only if every folder on its path is open.
            if (path == _currentPath)
            {
                CurrentSource = folder;
                found = true;
            }
            foreach (TFolder sub in _fnFolders(folder))
            {
                // The child path is built from labels, so two sub-folders with the same label
                // share one path and open and close together.
                node.Folders.Add(Read(sub, path + "/" + _fnFolderLabel(sub), ref found));
            }
            node.Files.AddRange(_fnFiles(folder));
            // _fnSort orders the list in place.
            _fnSort(node.Files);
            return node;
        }

        private void DrawContents(Node node, int depth, ref Node toggled)
        {
            foreach (Node folder in node.Folders)
            {
                bool open = _openFolders.Contains(folder.Path);
                GUILayout.BeginHorizontal();
                GUILayout.Space(depth * Indent);
                // The toggle returns a value different from open only on the frame it is clicked.
                if (GUILayout.Toggle(open, new GUIContent(_fnFolderLabel(folder.Folder))) != open)
                {
                    toggled = folder;
                }
                GUILayout.EndHorizontal();
                if (open)
                {
                    DrawContents(folder, depth + 1, ref toggled);
                }
            }
            // Files are drawn after the sub-folders, at the same indent.
            foreach (TFile file in node.Files)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Space(depth * Indent);
                GUILayout.Label(_fnFileLabel(file));
                GUILayout.EndHorizontal();
            }
        }

        // A folder as last read: its sub-folders and sorted files, read only while it is open.
        private sealed class Node
        {
            public Node(TFolder folder, string path)
            {
                Folder = folder;
                Path = path;
            }

            public TFolder Folder { get; }

            public string Path { get; }

            public List<Node> Folders { get; } = new List<Node>();

            public List<TFile> Files { get; } = new List<TFile>();
        }
    }
}
