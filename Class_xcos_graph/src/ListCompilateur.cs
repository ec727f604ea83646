/*
 * Holds a list of Compilateur entries, exposes it as an array for XML serialization, and finds
 * entries by card or by name. LoadConfCompilateur reads a fixed XML file under the common
 * application data folder. It only sets the Path of compilers already in the list, matched by
 * Name, so entries must be added or deserialized before it runs. SaveConfCompilateur rewrites that
 * file from the whole list.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Class_xcos_graph;
namespace Class_xcos_graph
{
	/// <summary>
	/// Description of ListCompilateur.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("ListCompilateur", IsNullable= false)] 
	public class ListCompilateur
	{
		public enum TypeRecheche
		{
			Carte,
			Nom
		}
		/// <summary>
		/// Backing list for Comp. The getter copies it into a fresh array on each call, so changes
		/// to the returned array do not reach the list.
		/// </summary>
		ArrayList a_comp;
		/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("Compilateur")]
		public Compilateur[] Comp
		{
			get
			{
				Compilateur[] l_comp=new Compilateur[a_comp.Count];
				a_comp.CopyTo(l_comp);
				return(l_comp);
			}
			set
			{
				// A null assignment leaves the list unchanged; any other array replaces all its
				// contents.
				if(value!=null)
				{
					Compilateur[] o=value;
					a_comp.Clear();
					foreach(Compilateur c in o)
					{
						a_comp.Add(c);
					}
				}
			}
		}
		public ListCompilateur()
		{
			a_comp=new ArrayList();
		}
		public void AddCompilateur(Compilateur comp)
		{
			a_comp.Add(comp);
		}
		public Compilateur Recherche(string s_rech,ListCompilateur.TypeRecheche tr)
		{
			Compilateur comp=null;
			// The scan never stops early, so with duplicate keys the last match wins; with no
			// match the result is null.
			foreach(Compilateur c in a_comp)
			{
				switch(tr)
				{
					case TypeRecheche.Carte:
						if(c.Carte==s_rech)
						{
							comp=c;
						}
						break;
					case TypeRecheche.Nom:
						if(c.Name==s_rech)
						{
							comp=c;
						}
						break;
				}
			}
			return(comp);
		}
		public void LoadConfCompilateur()
		{
			string cfg_path=System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
			cfg_path+="\\telvoro\\d_scil\\conf_compilateur.xml";
			if(File.Exists(cfg_path))
			{
				// Remembers the most recent start element name, which decides how each following
				// text node is read.
				string current_element="";
				Compilateur curr_comp=null;
				XmlTextReader myXmlTextReader=new XmlTextReader(cfg_path);
				myXmlTextReader.XmlResolver=null;
		
				try
				{
					while (myXmlTextReader.Read())
					{
							XmlNodeType nt=myXmlTextReader.NodeType;
							if(nt==XmlNodeType.Element)
							{
								current_element=myXmlTextReader.Name;
								Console.WriteLine(current_element);
							}
							else
							{
								if(current_element!="" && nt==XmlNodeType.Text)
								{
									switch(current_element)
									{
										case "Name":
											// A Name text selects the compiler that later Path
											// texts update; an unknown name sets curr_comp to
											// null, so that entry's Path is skipped.
											curr_comp=Recherche(myXmlTextReader.Value,TypeRecheche.Nom);
											break;
										case "Path":
											if(curr_comp!=null)
											{
												curr_comp.Path=myXmlTextReader.Value;
											}
											break;
										default:
											Console.WriteLine("n_element="+myXmlTextReader.Value);
											break;
									}
								}
							}
					}				
				}
				finally { myXmlTextReader.Close(); }
			}
		}
		public void SaveConfCompilateur()
		{
			string cfg_path=System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
			cfg_path+="\\telvoro\\d_scil\\conf_compilateur.xml";
			if(File.Exists(cfg_path))
			{
				// The file is deleted and rebuilt from scratch rather than merged, so entries not
				// in the list are lost.
				File.Delete(cfg_path);
			}
			XmlTextWriter myXmlTextWriter=new XmlTextWriter(cfg_path,System.Text.Encoding.UTF8);
			myXmlTextWriter.Formatting=Formatting.Indented;
			myXmlTextWriter.WriteStartDocument();
			myXmlTextWriter.WriteStartElement("ConfCompilateur");
			
			foreach(Compilateur c in a_comp)
			{
				// Each compiler writes its own element inside the ConfCompilateur root.
				c.SauveConf(myXmlTextWriter);
			}
			// l'element ConfCompilateur
			myXmlTextWriter.WriteEndElement();
			myXmlTextWriter.WriteEndDocument();
			myXmlTextWriter.Close();
		}
		public void Affiche()
		{
			Console.WriteLine("List des compilateurs:");
			foreach(Compilateur c in a_comp)
			{
				c.Affiche();
			}
		}
	}
}
