/*
 * Holds the blocks, links and errors of one diagram level, and most operations walk into
 * sub-diagrams through b.DIAGRAM. LoadBiblio and SetDivBlock prepare block libraries and pin
 * dividers. InitLiaison builds one Liaison per link number found on pins. SuprimeSplit rewires
 * pins around split blocks and removes those blocks. OrdonanceBlock orders blocks by propagating
 * active links. InitBoolVariable numbers event links. The Genere methods then write code to a
 * StreamWriter in l_block order, with GenereCalcul and UpdateBiblioLiaison handing each block this
 * level's links.
 */
using System ;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using Class_xcos_graph.xcosblock;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of ListBlock.
	/// </summary>
	public class ListBlock
	{
		/// <summary>
		/// Errors of kind 2 come from LoadBiblio and errors of kind 1 from InitLiaison; only
		/// InitLiaison clears this list.
		/// </summary>
		ArrayList l_erreur;
		public ArrayList l_block;
		public ArrayList l_liaison;
		/// <summary>
		/// Rebuilt on every GenereCalcul call: it collects the LD_Current of each leaf block whose
		/// Div is above 1, so that later blocks in the same pass can see it.
		/// </summary>
		private ListLiaisonDiv _l_liaison_div;
		public ListBlock()
		{
			l_block=new ArrayList();
			l_liaison=new ArrayList();
			l_erreur=new ArrayList();
			_l_liaison_div=new ListLiaisonDiv();
		}
		
		/// <summary>
		/// Computed properties are kept out of XML; blocks are serialized only through the block
		/// array property.
		/// </summary>
		[XmlIgnore]
		public bool IsBlock{
			get{
				if(l_block.Count==0) return false; else return true;
			}
		}
		
		[XmlIgnore]
		public bool IsSplit{
			get{
				// TestBlock searches every depth, so a split inside any sub-diagram also counts.
				bool etat=TestBlock("SPLIT_f");
				if(!etat) etat=TestBlock("CLKSPLIT_f");
				return etat;
			}
		}
		
		[XmlIgnore]
		public bool IsErreur{
			get{
				if(l_erreur.Count>0) return true; else return false;
			}
		}
		
		/// <summary>
		/// Walks into sub-diagrams; a block whose library cannot be loaded is recorded as error
		/// kind 2, at its level and the levels above, and pin dividers are set only when no block
		/// at this level has failed.
		/// </summary>
		public void LoadBiblio(string path)
		{
			foreach(Block b in l_block)
				if(b.IsDiagram)
				{
					b.DIAGRAM.LoadBiblio(path);
					// Sub-diagram errors are copied up, so the top level lists every missing
					// library found below it.
					l_erreur.AddRange(b.DIAGRAM.l_erreur);
				}
				else
					if(!b.LoadBibliXcos(path))
						l_erreur.Add(new ErreurBlock(b,2));
			if(IsErreur)
			{
				Console.WriteLine("Erreur, Il manque des bibliothèques!");
			}
			else
				SetDivBlock();
		}
		
		/// <summary>
		/// Each input number from a leaf block's TabNumInput_F is applied with divider 65535 to
		/// every leaf block at this level and below. Sub-diagrams apply their own inputs through
		/// the recursive call.
		/// </summary>
		public void SetDivBlock()
		{
			Console.WriteLine("Set Div Bloc...");
			foreach(Block b in l_block)
				if(b.IsDiagram)
					b.DIAGRAM.SetDivBlock();
				else
				{
					Console.WriteLine("block :" + b.block_name);
					int[] c=b.TabNumInput_F;
					foreach(int d in c)
					{
						Console.WriteLine("in_f :" + d);
						SetPinBlockDiv(d,65535);
					}
				}
					
		}
		
		private void SetPinBlockDiv(int num,int d)
		{
			foreach(Block b in l_block)
				if(b.IsDiagram)
					b.DIAGRAM.SetPinBlockDiv(num,d);
				else
				{
						b.SetPinDiv(num,d);
				}		
		}
		
				
		/// <summary>
		/// Each leaf block gets a fresh copy of its own level's links, not those of the root.
		/// </summary>
		public void UpdateBiblioLiaison()
		{
			Console.WriteLine("Update Biblio Liaison...");
			foreach(Block b in l_block)
				if(b.IsDiagram)
					b.DIAGRAM.UpdateBiblioLiaison();
				else
					b.UpdateLiaison(this.tab_liaison);
		}
		
		/// <summary>
		/// Initialise la correspondance entre les pins "in_xxxx" et "out_xxxx" avec le nom du port d'entree et de sortie du diagram
		/// </summary>
		/// <param name="bp"></param>
		public void SetPinIO(Block bp)
		{
			foreach(Block b in l_block)
			{
				// The sub-diagram block itself then becomes the parent passed to its children.
				b.SetPinIO(bp);
				if(b.IsDiagram)
					b.DIAGRAM.SetPinIO(b);
			}	
		}
		
		//recherche l'existance d'un tel bloc
		public bool TestBlock(string name)
		{
			// Depth-first search that stops at the first hit. A false result from a sub-diagram
			// replaces trouve, but the loop has already broken on any earlier true.
			bool trouve=false;
			foreach(Block b in l_block)
			{
				if(b.IsDiagram)
					trouve=b.DIAGRAM.TestBlock(name);
				else
					if(b.block_name==name)
						trouve=true;
				if(trouve) break;
			}
			if(trouve) return true; else return false;						
		}
		
		/// <summary>
		/// Only this level is searched. Example: a matching block "A" whose pins hold vector
		/// entries "_1" and "_2" yields "A_1" and "A_2"; a matching block with no entries yields
		/// just "A".
		/// </summary>
		public string[] LBlockNom(string name)
		{
			ArrayList l=new ArrayList();
			foreach(Block b in l_block)
				if(b.block_name==name)
				{
					bool input=false;
					foreach(Pin p in b.pin)
						foreach(string s in p.Vecteur)
						{
							l.Add(b.sim_name+s);
							if(!input) input=true;
						}
					if(!input) l.Add(b.sim_name);
				}
			string[] t=new string[l.Count];
			l.CopyTo(t);
			return t;
		}
		
		public int NbBlockNom(string name)
		{
			int nb=0;
			foreach(Block b in l_block)
				if(b.block_name==name)
					nb++;
			return nb;
		}
		
		
		public string LitNomPinIO(string name)
		{
			// Everything from the first "_i" on is dropped, so "B3_i2" looks up "B3". The first
			// pin of the last matching block wins, and "" is returned if no block matches.
			string pin="";string n;
			if(name.Contains("_i"))
				n=name.Substring(0,name.IndexOf("_i"));
			else
				n=name;
			foreach(Block b in l_block)
				if(b.sim_name==n)
					pin=((Pin)b.l_pin[0]).name;
			return pin;
		}
		
		private void ActiveLiaison(int num)
		{
			foreach(Liaison l in l_liaison)
				l.SetActive(num);
		}
		
		/// <summary>
		/// Returns null when no link at this level has that number.
		/// </summary>
		private Liaison RechercheLiaison(int num)
		{
			Liaison l=null;
			foreach(Liaison l2 in l_liaison)
				if(l2.n_link==num)
				{
					l=l2;break;
				}
			return l;
		}
		
		private bool TestLiaisonActive(int num)
		{
			// A link number absent from this level counts as active.
			bool trouve=true;
			foreach(Liaison l in l_liaison)
				if(l.n_link==num)
				{
					trouve=l.Active; break;
				}
			return trouve;
		}
		
		/// <summary>
		/// Repeats passes until a pass finds no block with Ordre -1. Pass 0 seeds order 0 on IN_f,
		/// CLKINV_f and CONST blocks and activates their first pin's link. Later passes order a
		/// block when all its IN_F/OUTPUT_F/IN_E/OUTPUT_E links are active, then activate its
		/// OUT_F/OUT_E links. Example: IN_f activates link 5, and in pass 1 a block reading link 5
		/// gets order 1 and activates its output link for later blocks. A block without such pins
		/// keeps etat_l true and is ordered at once.
		/// </summary>
		public void OrdonanceBlock()
		{
			int ordre=0;
			bool etat=true;int type_block=0;
			do
			{
				etat=true;int ordre_passe=ordre;
				Console.WriteLine("ordance" + ordre);			
				foreach(Block b in l_block)
				{	
					Console.WriteLine(b.sim_name + " ordre=" + b.Ordre);			
					if(b.Ordre==-1)
					{
						// Set even for a block ordered in this same pass, so one more pass always
						// runs to confirm that nothing is left.
						etat=false;
						if(ordre==0)
						{
							if(b.block_name=="IN_f" || b.block_name=="CLKINV_f" || b.block_name.Contains("CONST"))
							{b.Ordre=0;ActiveLiaison(((Pin)b.l_pin[0]).link);}
						}
						else
							if(ordre > 0)
						{
							bool etat_l=true;int nb_l=0;
							foreach(Pin p in b.l_pin)
								if(p.Type==type_pin.IN_F || p.Type==type_pin.OUTPUT_F || p.Type==type_pin.IN_E || p.Type==type_pin.OUTPUT_E)
								{
									etat_l=TestLiaisonActive(p.link);
									// With type_block 1 the loop does not break, so nb_l counts
									// every active link and one is enough.
									if(etat_l && type_block==1) nb_l++;
									if(!etat_l && type_block==0) break;
								}
							Console.WriteLine("etat_l=" + etat_l + " nb_l=" + nb_l);
							if(etat_l  || nb_l > 0)
							{
								b.Ordre=ordre;
								if(b.IsDiagram)
									b.DIAGRAM.OrdonanceBlock();
								ordre++;	
								type_block=0;
								foreach(Pin p in b.l_pin)
									if(p.Type==type_pin.OUT_F || p.Type==type_pin.OUT_E)
										ActiveLiaison(p.link);
							}
						}	
					}
				}
				// Pass 0 never increments ordre, so this moves numbering to 1 for the first
				// ordered block.
				if(ordre==0) ordre++;
				// A single active input is enough only after a pass that ordered no block.
				if(ordre==ordre_passe) type_block++; else type_block=0;
				
			} while(!etat);		
			// The final order is the reverse of what Block.BlockComparer gives.
			l_block.Sort(new Block.BlockComparer());
			l_block.Reverse();
		}//OrdonanceBlock
		
		/// <summary>
		/// InitLiaison uses this to create only one Liaison per link number at this level.
		/// </summary>
		private bool TestLiaison(int l)
		{
			bool trouve=false;
			foreach(Liaison l2 in l_liaison)
				if(l2.n_link==l)
				{
					trouve=true;
					break;
				}
			return trouve;
		}
		
		public void SetDivLiaison(string n,int d)
		{
			foreach(Liaison l in l_liaison)
				if(l.NomLink==n)
				{
					l.Div=d;
					break;
				}
		}
		
		/// <summary>
        /// Calcul le nb de variable a declarer pour les liaisons evénementielles
        /// </summary>
        /// <returns>le nombre de liaisons du type donne</returns>
		private int NbLiaison(type_liaison t_l)
		{
			int nb=0;
			foreach(Block b in l_block)
				if(b.IsDiagram)
					nb+=b.DIAGRAM.NbLiaison(t_l);
			foreach(Liaison l in l_liaison)
				if(l.Type==t_l) nb++;
			return nb;
		}
		
		/// <summary>
		/// w and b hold the running word index and bit index across sub-diagrams. Each event link,
		/// then each one of the sub-diagrams at every depth, takes the next bit, and after bit 15
		/// the count moves on to the next word. Example: the
		/// 17th link gets w=1, b=0.
		/// </summary>
		public void SetBoolVar(ref int w, ref int b)
		{
			foreach(Liaison l in l_liaison)
				if(l.Type==type_liaison.ev)
				{
					l.SetBool(w,b);
					b=b+1;
					if(b==16){w=w+1;b=0;}
				}		
			foreach(Block bl in l_block)
				if(bl.IsDiagram)
				    bl.DIAGRAM.SetBoolVar(ref w,ref b); 
		}
		
		public void InitBoolVariable()
		{
			int nb=NbLiaison(type_liaison.ev);
			// Numbering starts at word 0, bit 0 from this level; nb is only logged.
			int w=0;int b=0;
			Console.WriteLine("Nombre de variable EV =" + nb.ToString());
			SetBoolVar(ref w,ref b);
		}
		
		public void DeclareBoolVariable(StreamWriter sw)
		{
			int nb=NbLiaison(type_liaison.ev);
			if(nb>0)
			{
				// Example: 17 event links give 17/16+1 = 2 words, EV0 and EV1; 16 links also give
				// 2.
				nb=nb/16+1;
				sw.WriteLine("// variable Evennement");
				for(int i=0;i<nb;i++)
					sw.WriteLine("union word_bits EV" + i.ToString() + ";");
				sw.WriteLine();
			}
		}
		
		
		///<summary>
		/// Initialise le numero du block diagram au niveaux superieur
		///</summary>
		public void InitNumParent()
        {
			// Only direct sub-diagrams are stamped here; deeper levels are handled when
			// InitLiaison recurses and calls this again.
			foreach(Block b in l_block)
				if(b.IsDiagram)
					b.DIAGRAM.SetNumParent(b.NumSimBlock);
        }
		
		/// <summary>
		/// A link with a negative dimension takes the first positive Taille_c or Taille_l found on
		/// a pin of that link at this level. It stays negative if none is found.
		/// </summary>
		public void IniTailleLiaison()
		{
			foreach(Liaison l in l_liaison)
				if(l.taille_c < 0 || l.taille_l < 0)//initialiser la taille
					foreach(Block b in l_block)
					{
						foreach(Pin p in b.l_pin)
						{
							if(l.taille_c < 0 && p.link==l.n_link && p.Taille_c > 0)
								l.taille_c=p.Taille_c;
							if(l.taille_l < 0 && p.link==l.n_link && p.Taille_l > 0)
								l.taille_l=p.Taille_l; 
						}
					}
		}
		
		/// <summary>
		/// Initialise la Taille des liaisons
		/// </summary>
		public void TailleLiaison()
		{
			Console.WriteLine("Taille liaison...");
			// Sub-diagrams are sized first. For each block, the links on IN_F pins are gathered
			// and the last OUT_F link that still lacks a size is kept.
			foreach(Block b in l_block)
			{			   	
				if(b.IsDiagram)
			    	b.DIAGRAM.TailleLiaison();
			    Liaison l;Liaison l_s=null;ArrayList l_link=new ArrayList();
	    	    foreach(Pin p in b.l_pin)
    	    	{
    	    		if(p.Type==type_pin.IN_F)
		    	    {
		    	    	l=RechercheLiaison(p.link);
		    	    	l_link.Add(l);
		    	    }
    	    		if(p.Type==type_pin.OUT_F)
		    	    {
		    	    	l=RechercheLiaison(p.link);
		    	    	if(l.taille_c < 0 || l.taille_l < 0) l_s=l;
		    	    }
	    	    }
	    	    if(l_s != null)
	    	    {
	    	    	switch(b.block_name)
	    	    	{
	    	    	 case "MATMUL":
	    	    	 	// OfType drops null links. Example: inputs sized (c=2,l=3) and (c=4,l=2)
	    	    	 	// give an output of (2,2). With no IN_F links, Min throws
	    	    	 	// InvalidOperationException.
	    	    	 	l_s.taille_c=l_link.OfType<Liaison>().Min(liaison=>liaison.taille_c);
	    	    	 	l_s.taille_l=l_link.OfType<Liaison>().Min(liaison=>liaison.taille_l);
	    	    	 	break;
	    	    	 default:
	    	    	 	// Every block type other than MATMUL gives its unsized output 0 by 0.
	    	    	 	l_s.taille_c=0;l_s.taille_l=0;
	    	    		break;
	    	    	 
	    	    	}
	    	    }
			   
			}			
		}
		
		/// <summary>
		/// Bricolage en attendant la solution xcos pour determiner le nombre de liaisons sachant qu'il faut prendre en compte
		/// les liaisons issu de diagret
		/// </summary>
		public void InitLiaison()
		{
			// Errors are reset per level, and a sub-diagram's errors stay in its own list here,
			// unlike LoadBiblio.
			l_erreur.Clear();
										
			InitNumParent();				
			foreach(Block b in l_block)
			{				
				if(b.IsDiagram)
					b.DIAGRAM.InitLiaison();
				foreach(Pin p in b.l_pin)
				{
					
					int num=p.link;
					if(p.IsErreurLiaison)
					{
						
						ErreurBlock erreur=new ErreurBlock(b,1);
						l_erreur.Add(erreur);
					}
					else
						if(!TestLiaison(num))
					{
						// The first pin seen on a link number initializes the link with its
						// block's NumParent; later pins on the same number are skipped.
						Liaison l=new Liaison(num,b.NumParent);
						l.InitPin(p);
						l_liaison.Add(l);
					}
				}
			}
			IniTailleLiaison();
		}
		
		
		
		
		/// <summary>
		/// XmlSerializer reads and writes blocks as "Block" elements. The getter returns a copy,
		/// and the setter replaces the contents and ignores null.
		/// </summary>
		[XmlElement("Block")]
		public Block[] block
		{
			get{Block[] s=new Block[l_block.Count];l_block.CopyTo(s);return s;}
			set{if(value!=null)
				{Block[] input=value;
					l_block.Clear();
					foreach(Block o in input)
					l_block.Add(o);
				}}
		}
		
		[XmlIgnore]
		public bool IsOrdonnance
		{
			// True for an empty level; sub-diagrams are not checked.
			get{bool trouve=true;
				foreach(Block b in l_block)
					if(b.Ordre==-1){trouve=false;break;}
				return trouve;
			}
		}
		
		[XmlIgnore]		
		public Liaison[] tab_liaison
		{
			get{Liaison[] l=new Liaison[l_liaison.Count];l_liaison.CopyTo(l);return l;}
		}
		
		[XmlIgnore]
		public TreeNode treeliaison
		{
			get{
				TreeNode li=new TreeNode("Liaisons");
				foreach(Liaison l in l_liaison)
					li.Nodes.Add(l.TreeLiaison);
				return li;
			}
		}
		
		/// <summary>
		/// Only blocks at this level are renumbered from o to n.
		/// </summary>
		private void ChangePin(int o,int n)
		{
			foreach(Block b in l_block)
				b.ChangePin(o,n);
		}
		
		public void SuprimeSplit()
		{
			ListSplit l_s=new ListSplit();
			ArrayList l_block_split=new ArrayList();
			foreach(Block b in l_block)
			{
				// Sub-diagrams lose their splits first.
				if(b.IsDiagram) b.DIAGRAM.SuprimeSplit();
				if(b.block_name=="SPLIT_f")
				{
					Pin p=b.ReadPin(type_pin.IN_F,0);
					 int link=p.link;
					 // Each split is recorded as its input link and its two output links;
					 // CLKSPLIT_f does the same with event pins.
					 Split l=new Split(link,b.ReadPin(type_pin.OUT_F,0).link,b.ReadPin(type_pin.OUT_F,1).link);
					 l_s.l_split.Add(l);
					 l_block_split.Add(b);
				}
				if(b.block_name=="CLKSPLIT_f")
				{
					 Pin p=b.ReadPin(type_pin.IN_E,0);
					 int link=p.link;
					 Split l=new Split(link,b.ReadPin(type_pin.OUT_E,0).link,b.ReadPin(type_pin.OUT_E,1).link);
					 l_s.l_split.Add(l);
					 l_block_split.Add(b);
				}
			}
			if(!l_s.IsEmpty)
			{
				l_s.SimplyLiaison();
				l_s.Affiche();
				foreach(Split s in l_s.l_split)
				{
					// Pins on both output links are renamed to the input link, so the split block
					// is no longer needed.
					ChangePin(s.output[0],s.input);
					ChangePin(s.output[1],s.input);
				}
				// les entrees/sorties d'un superbloc prennent le nom de leur nouvelle liaison
				foreach(Block b in l_block)
					if(b.IsDiagram)
						b.DIAGRAM.SetPinIO(b);
				// Removal waits until after the loops, because changing an ArrayList while it is
				// enumerated throws.
				foreach(Block b in l_block_split)
				this.l_block.Remove(b);
			}
		}
				
		/// <summary>
		/// Output follows l_block order, so a prior OrdonanceBlock decides the order of the
		/// generated defines.
		/// </summary>
		public void GenereDefine(StreamWriter sw)
		{
			foreach(Block b in l_block)
        {	
			if(b.IsDiagram)
				b.DIAGRAM.GenereDefine(sw);
			else
			{
				b.InitDefineBlock();
				b.GenereDefine(sw);
			}
        }
		}
		
		public void GenereConstante(StreamWriter sw)
		{
			foreach(Block b in l_block)
				{
					if(b.IsDiagram)
						b.DIAGRAM.GenereConstante(sw);
					else
						b.GenereConstante(sw);
				}
		}		
	
		public void GenereVariable(StreamWriter sw)
		{
			// This level's links are written before those of sub-diagrams.
			foreach(Liaison l in l_liaison)			
				l.GenereVariable(sw);
			foreach(Block b in l_block)
				if(b.IsDiagram)
			   		b.DIAGRAM.GenereVariable(sw);
		}
		
		public void GenereVariableBlock(StreamWriter sw)
		{
			foreach(Block b in l_block)
				if(b.IsDiagram)
			   		b.DIAGRAM.GenereVariableBlock(sw);
				else
					b.GenereVariable(sw);
		}
		
		public void GenereInitVariableLink(StreamWriter sw)
		{
			foreach(Liaison l in l_liaison)
				l.GenereInitVariable(sw);
			foreach(Block b in l_block)
				if(b.IsDiagram)
			   		b.DIAGRAM.GenereInitVariableLink(sw);
		}
		
		public void GenereInitVariableBlock(StreamWriter sw)
		{
		   		foreach(Block b in l_block)
		   			if(b.IsDiagram)
		   				b.DIAGRAM.GenereInitVariableBlock(sw);
		   			else
		   				b.GenereInit(sw);
		   	
		}
		
		
		public void GenereCalcul(StreamWriter sw)
		{
			
			_l_liaison_div.Clear();
		   	foreach(Block b in l_block)
				if(b.IsDiagram)
		   			b.DIAGRAM.GenereCalcul(sw);		
		   		else
		   		{
		   			// Each block sees the divided links of the blocks before it at this level, so
		   			// l_block order affects the result.
		   			b.GenereCalcul(tab_liaison,_l_liaison_div,sw);		   			
		   			LiaisonDiv l=b.LD_Current;
		   			if(l.Div > 1)	
		   				_l_liaison_div.Add(l);		   			
		   		}
		}
		
		public void AfficheListBlock()
		{
			Console.WriteLine("Liaison(" + l_liaison.Count + "):");
			foreach(Liaison l in l_liaison)
				l.Affiche();
		}
		
		public ListViewItem[] ListErreur
		{
			get{
				ArrayList list=new ArrayList();
				foreach(ErreurBlock  b in l_erreur)
				{
					// Each row shows the block name, with the error text as its single sub-item.
					ListViewItem item=new ListViewItem(b.NomBlock);	
					ListViewItem.ListViewSubItem lvi=new ListViewItem.ListViewSubItem();
					lvi.Text=b.texte_erreur;
					item.SubItems.Add(lvi);
					list.Add(item);
				}
				ListViewItem[] l=new ListViewItem[list.Count];
				list.CopyTo(l);
				return l;
			}
		}
		
		public bool IsBiblio
		{
			get{
				// True for an empty level; stops at the first block whose IsBiblio is false.
				bool tester=true;
				foreach(Block b in l_block)
				{
					tester=b.IsBiblio;
					if(!tester) break;
				}
				return tester;
			}
		}
	}//ListBlock
}//namespace
