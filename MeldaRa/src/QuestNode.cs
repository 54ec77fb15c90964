/*
 * A tree of quest nodes, each holding its direct children in a dictionary keyed by their Id. Add
 * moves a node under this one, and enumeration and Count cover only direct children, not deeper
 * descendants.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldaRa {
    public class QuestNode : IEnumerable<QuestNode> {
        public string Id;
        public string Name;
        public QuestCategory Category;
        public int Index;
        public int Sequence;
        public QuestNode Parent { get; private set; }
        /// <summary>
        /// Keys are each child's Id at the time of Add, so sibling ids must be unique.
        /// </summary>
        readonly Dictionary<string, QuestNode> Children = new Dictionary<string, QuestNode>();
		

        public QuestNode(string id) {
            this.Id = id;
        }

        public QuestNode(string id, string name, QuestCategory category) {
            this.Id = id;
            this.Name = name;
            this.Category = category;
        }

        /// <summary>
        /// The zone number in a battle node's id ("B1-C2-Z3-4" gives 3).
        /// </summary>
        public int GetBattleZoneNumber()
        {
            return QuestTree.GetZoneNumber(Id);
        }

        public List<QuestNode> GetChildren() 
        {
            return Children.Values.ToList();
        }

        public QuestNode GetChild(string id) 
        {
            // An unknown id throws KeyNotFoundException rather than returning null.
            return Children[id];
        }

        public void Add(QuestNode item) {
            if (item.Parent != null)
            {
                // Removing the node from its old parent keeps it in a single Children map.
                item.Parent.Children.Remove(item.Id);
            }
            item.Parent = this;
            // A duplicate Id throws ArgumentException here, after the node has already left its
            // old parent.
            Children.Add(item.Id, item);
        }

		public IEnumerator<QuestNode> GetEnumerator() {
			return Children.Values.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

        public int Count
        {
            get { return Children.Count; }
        }
    }
}
