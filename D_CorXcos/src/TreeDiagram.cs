using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Panneau du diagramme : nom du correcteur, arbre des blocs et de la consigne, arbre de la cible.
    /// </summary>
    public class TreeDiagram : UserControl
    {
        public TextBox textBox1;
        public TreeView treeBlock;
        public TreeView treeCible;

        public TreeDiagram()
        {
            textBox1 = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
            SplitContainer sc = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            treeBlock = new TreeView { Dock = DockStyle.Fill };
            treeCible = new TreeView { Dock = DockStyle.Fill };
            sc.Panel1.Controls.Add(treeBlock);
            sc.Panel2.Controls.Add(treeCible);
            Controls.Add(sc);
            Controls.Add(textBox1);
        }
    }
}
