/*
 * Builds a quest tree under a root node created from the string "Root", and keeps each node passed
 * to AddChild in a flat list used for lookup by id and category. The constructor does not put the
 * root in that list, and GetNodes returns the live list itself.
 */
using System.Collections.Generic;
using System.Linq;

namespace MeldaRa
{
    public class QuestNodes
    {
        public QuestNode Root { get; private set;}
        private List<QuestNode> Nodes = new List<QuestNode>();

        public QuestNodes()
        {
            Root = new QuestNode("Root");
        }

        public List<QuestNode> GetNodes() {
            return Nodes;
        }
        
        public QuestNode GetNode(string id) {
            // With repeated ids the earliest added node is returned, and no match gives null.
            return Nodes.FirstOrDefault(tn => tn.Id == id );
        }

        public List<QuestNode> FindByCategory(QuestCategory category) {
            return Nodes.Where(n => n.Category == category).ToList();
        }
        
        public void AddChild(QuestNode parent, QuestNode child)
        {
            // Attaching comes first, so a null parent throws before the child is recorded in the
            // list.
            parent.Add(child);
            Nodes.Add(child);
        }
    }
}
