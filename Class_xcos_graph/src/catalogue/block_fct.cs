/*
 * Catalogue entry for a function block file. Nom splits a file name into a base name and an
 * extension, and ReadBlock joins them back to read the file from a folder. Image draws a 32×32
 * icon showing the name, and lvitem wraps the name and image index for a list view.
 */
using System;
using System.Drawing;
using System.IO;

namespace Class_xcos_graph.catalogue
{
	/// <summary>
	/// Description of block_fct.
	/// </summary>
	public class block_fct
	{
		private string _name;
		private string _extension;
		private int _index_image;
		public block_fct(block_fct b)
		{
			_name=b._name;
			_extension=b._extension;
			_index_image=b._index_image;
		}
		
		/// <summary>
		/// Going through Nom splits n, so "gain.txt" gives the name "gain" and the extension
		/// ".txt".
		/// </summary>
		public block_fct(string n)
		{
			Nom=n;
			_index_image=0;
		}
		/// <summary>
		/// The image index keeps its default of 0.
		/// </summary>
		public block_fct()
		{
			_name="";
			_extension="";
		}
		public string ext
		{
			get {return _extension;}
		}
		public string Nom
		{
			get {return _name;}
			set 
			{
				string nom=value;
				_extension=Path.GetExtension(nom);
				_name=Path.GetFileNameWithoutExtension(nom);
			}
		}
		public Bitmap Image
		{
			get 
			{
				Bitmap image=new Bitmap(32,32);				
				using (Graphics gr=Graphics.FromImage(image)) // surface de dessin
				using (StringFormat sf=new StringFormat())
				using (Pen p=new Pen(Color.Blue,(float)0.0))
				using (Font f=new Font("Tahoma",6))
				{
				// A 31-pixel rectangle keeps the one-pixel frame inside the 32-pixel bitmap, and
				// the name is centred in that box.
				Rectangle rect=new Rectangle(0,0,31,31);
				sf.Alignment=StringAlignment.Center;
                sf.LineAlignment=StringAlignment.Center;
                gr.DrawRectangle(p,rect);// un cadre bleu
                gr.DrawString(_name,f,Brushes.Black,rect,sf);
                gr.Flush(); 
				}
				return image;
			}
		}
		
		public int Index
		{
			get {return _index_image;}
			set {_index_image=value;}
		}
		public override string ToString()
		{
			return "fct:" + _name;
		}

		public string[] ReadBlock(string p)
		{
			// The path is folder, base name, then extension. A missing file returns the marker
			// text followed by p instead of throwing.
			string nom=Path.Combine(p,_name)+_extension;
			if (File.Exists(nom))
			{
				return File.ReadAllLines(nom);
			}
			string[] t={"Erreur file",p};
			return t;
		}

		public System.Windows.Forms.ListViewItem lvitem
		{
			get 
			{
				return new System.Windows.Forms.ListViewItem(_name)
							{ImageIndex=Index,ForeColor=System.Drawing.Color.Blue};
			}
		}
	}
}
