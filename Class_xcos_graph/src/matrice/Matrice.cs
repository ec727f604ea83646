using System;

namespace Class_xcos_graph.matrice 
{
	
	public class Matrice
	{
		private double[,] _matrice;
		private int _nb_lignes,_nb_colonnes;
		private int[,] _c_adap;
		double _c_int;
		
		/// <summary>
		/// int m=1 -->coef=1 sinon adapte le coef a la valeur
		/// </summary>		
		public void InitCoef(int m)
		{
			_c_int=0;
			for(int i=0;i<_nb_lignes;i++)
			   	for(int j=0;j<_nb_colonnes;j++)
			   	{
					if(m==1) //coef=1
					{
						_c_adap[i,j]=1;	
					}
					else					
					{
						if(Math.Abs(_matrice[i,j]) <= 1) 
							_c_adap[i,j]=2048;
						else
						if(Math.Abs(_matrice[i,j]) <= 100) 
							_c_adap[i,j]=256;
						else
						if(Math.Abs(_matrice[i,j]) < 200) 
							_c_adap[i,j]=16;
						else
						if(Math.Abs(_matrice[i,j]) < 400) 
							_c_adap[i,j]=4;
						else
							_c_adap[i,j]=1;
					}
			   	}
		}//InitCoef
		
		public void InitDecimal()
		{
			// The maximum starts at 1, so a matrix whose elements are all at most 1 in size gets
			// 2048. Example: a largest element of 42 gives 16.
			double max_elt=1;
			 for(int i=0;i<_nb_lignes;i++)
			   	for(int j=0;j<_nb_colonnes;j++)
			   		if(Math.Abs(_matrice[i,j]) > max_elt)
			   			max_elt=Math.Abs(_matrice[i,j]);
			if(max_elt <=1) {_c_int=2048;return;}
			if(max_elt < 10) {_c_int=256;return;}
			if(max_elt < 100) {_c_int=16;return;}
			_c_int=1;
		}
		
		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="l">le nombre de lignes</param>
		/// <param name="c">le nombre de colonnes</param>
		public Matrice(int l,int c)
		{
			_matrice=new double[l,c];
			_nb_lignes=l;
			_nb_colonnes=c;
			_c_adap=new int[l,c];
			// A factor of 1 means V_Int uses the global factor, while the per-element factors stay
			// at 1.
			_c_int=1;
			InitCoef(1);
		}
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="n">matrice symétrique</param>
		public Matrice(int n)
		{
			_matrice=new double[n,n];
			_nb_colonnes=n;_nb_lignes=n;
			_c_adap=new int[n,n];
			_c_int=1;
			InitCoef(1);
		}
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="tableau">Une matrice définit par un tableau</param>
		public Matrice(double[,] tableau)
		{
			_nb_lignes=tableau.GetLength(0);
			_nb_colonnes=tableau.GetLength(1);
			_matrice=new double[_nb_lignes,_nb_colonnes];
			_c_adap=new int[_nb_lignes,_nb_colonnes];
			// _c_int is not set here, so it stays 0 and V_Int uses the per-element factors.
			InitCoef(1);
			Initialise(tableau);
		}
		/// <summary>
		/// visualiser/modifier chaque élément de la matrice
		/// </summary>
		public double this[int c,int l]
		{
			get{return _matrice[c,l];}
			set{_matrice[c,l]=value;}
		}
		
		public string Length
		   {
			get{string l="("+ _matrice.GetLength(0) +"," +_matrice.GetLength(1)+")";
					return l;
				}
		   }
		
		
		/// <summary>
		/// Visualise/modifier le facteur de chaque element de la matrice
		/// </summary>
		public int C_Int
		{
			get => Convert.ToInt32(_c_int);
			set => _c_int = value;
		}
				
		
		/// <summary>
		/// Calcul l'element de la matrice en fonction du facteur
		/// </summary>
		/// <param name="c"></param>
		/// <param name="l"></param>
		/// <returns></returns>
		public int V_Int(int c,int l)
		{
			double valeur=0;
			// A factor of 0 means scaling element by element after InitCoef. Example: 0.25 with a
			// factor of 2048 gives 512. NaN is returned as 0. Convert.ToInt32 rounds to the
			// nearest even integer and throws on overflow.
			if(_c_int==0)
				valeur=_matrice[c,l]*_c_adap[c,l];
			else
				valeur=_c_int*_matrice[c,l];
			if(Double.IsNaN(valeur)) return 0;
			return Convert.ToInt32(valeur);
		}
		
		public int V_Adap(int c,int l)
		{
			return _c_adap[c,l];
		}
		
		public override string ToString()
    {
			 string res="";
			 for(int i=0;i<_nb_lignes;i++)
			 {
			   res=res + "|";
			   for(int j=0;j<_nb_colonnes;j++)
			   {
			   	res=res + _matrice[i,j] + " ";
			   }
			   res=res+ "\n";
			 }
			 return res;
    }//ToString
	
	public int NbLignes
	{
		get{return _nb_lignes;}
	}
	
	public int NbColonnes
	{
		get{return _nb_colonnes;}
	}
	
	/// <summary>
	/// Le determinant de la matrice actuelle
	/// </summary>
	/// <returns>le déterminant</returns>
	public double Determinant
	{		
		get{
		 double det=0;
		        if(_nb_lignes==1) //matrice de 1*1
		         return this[0,0];
		        if(_nb_lignes==2) //matrice de 2*2
		         return this[0,0]*this[1,1]-this[0,1]*this[1,0];
		         // Cofactor expansion along the first row, with recursive cost that grows
		         // factorially. Only the row count is checked, so the matrix is taken to be
		         // square.
		         for(int i=0;i<_nb_lignes;i++)
		         {
			         Matrice m=SousMatrice(0,i);
			         if(i%2==0)
			         	det+=this[0,i] * m.Determinant;
			         else
			         	det-=this[0,i] * m.Determinant;		         
		         }
		return det;
    	}
	}//Determinant
	
	/// <summary>
	/// Pour echanger les lignes et les colonnes d'une matrice
	/// </summary>
	/// <returns>une matrice</returns>
	public Matrice Transpose
	{
		get{
		  double[,] t;
		  t=new double[_nb_colonnes,_nb_lignes];
		    for(int i=0;i<_nb_lignes;i++)
		      for(int j=0;j<_nb_colonnes;j++)
		      {
		        t[j,i]=_matrice[i,j];
		      }
		    Matrice matrice=new Matrice(t);
		    return matrice;
		}
	}//Transpose
	
	/// <summary>
	/// Exponentielle de la matrice (carree) : serie de Taylor de A/2^s, puis s elevations au carre
	/// </summary>
	public Matrice Exp
	{
		get{
			//ne pas multiplier par c_int--> traitement dans V_Int pour avoir les valeurs decimales exactes
			double norme=0;
			for(int i=0;i<_nb_lignes;i++)
				for(int j=0;j<_nb_colonnes;j++)
					norme=Math.Max(norme,Math.Abs(this[i,j]));
			int s=0;
			while(norme>0.5){norme/=2;s++;}
			Matrice a=this*Math.Pow(2,-s);
			Matrice terme=new MatriceI(_nb_lignes);
			Matrice exp=new MatriceI(_nb_lignes);
			for(int k=1;k<20;k++)
			{
				terme=(terme*a)*(1.0/k);
				exp=exp+terme;
			}
			for(int i=0;i<s;i++)
				exp=exp*exp;
			return exp;
		}
	}
	
	
	
	/// <summary>
	/// Recherche la comatrice d'une matrice
	/// </summary>
	/// <returns>returne la comatrice</returns>
	public Matrice Comatrice
	{
		get{Matrice com=new Matrice(_nb_lignes,_nb_colonnes);
		    // Both loops use the column count, so the matrix must be square.
		    for(int i=0;i<com._nb_colonnes;i++)
		      for(int j=0;j<com._nb_colonnes;j++)
		      {
		      Matrice vrac=SousMatrice(i, j);
		        if((i+j)%2==0)
		          com[i,j]=vrac.Determinant;
		        else
		          com[i,j]=-vrac.Determinant;
		      }
		      return com;}
	}//Comatrice
	
	/// <summary>
	/// recherche d'un inverse d'une matrice
	/// </summary>
	/// <returns>une matrice</returns>
	public Matrice Inverse
	{
		get{
				// A 1x1 matrix is inverted directly, because SousMatrice would make a 0x0 matrix.
				// A zero determinant gives infinities, which V_Int does not catch.
				if(_nb_colonnes==1 && _nb_lignes==1)
				{
					Matrice m=new Matrice(1);
					m[0,0]=1/this.Determinant;
					return m;
				}
				double d=Determinant; 
		    	Matrice mInverse=Comatrice.Transpose;
		    	// The result of operator* always has _c_int set to 1, so any scaling set on this
		    	// matrix is not carried over.
		    	Matrice resultat=(1/d)*mInverse;
		    	return resultat;
	}
	}
	/// <summary>
	/// Addition de 2 matrices
	/// </summary>
	/// <param name="A">matrice A</param>
	/// <param name="B">matrice B</param>
	/// <returns>A+B</returns>
	public static Matrice operator +(Matrice A,Matrice B)
	{
	    try{
	      if(A.Length==B.Length)
	      {
	        Matrice C=new Matrice(A._nb_lignes,A._nb_colonnes);
	        for(int i=0;i<A._nb_lignes;i++)
	          for(int j=0;j<A._nb_colonnes;j++)
	          {
	            C[i,j]=A[i,j]+B[i,j];
	          }
	          return C;
	      }else{throw (new Exception("Addition impossible!"));}
	    
	    }catch(Exception e){Console.WriteLine(e);return new Matrice(1);}
	  }
	
	/// <summary>
	/// Soustraction de 2 matrices
	/// </summary>
	/// <param name="A">matrice A</param> 
	/// <param name="B">matrice B</param>
	/// <returns>A-B</returns>
	public static Matrice operator -(Matrice A,Matrice B)
	{
	try{
	      if(A.Length==B.Length)
	      {
	        Matrice D=new Matrice(A._nb_lignes,A._nb_colonnes);
	        for(int i=0;i<A._nb_lignes;i++)
	          for(int j=0;j<A._nb_colonnes;j++)
	          {
	            D[i,j]=A[i,j]-B[i,j];
	          }
	          return D;
	      }else{throw (new Exception("Soustraction impossible!"));}
	    
	    }catch(Exception e){Console.WriteLine(e);return new Matrice(1);}
	}
	
	/// <summary>
	/// Multiplication de 2 matrices
	/// </summary>
	/// <param name="A">Matrice A</param>
	/// <param name="B">Matrice B</param>
	/// <returns>AxB</returns>
	public static Matrice operator *(Matrice A,Matrice B)
	{
		
	    try{
	      if(A._nb_colonnes==B._nb_lignes)
	      {
	        Matrice M=new Matrice(A._nb_lignes,B._nb_colonnes);
	        for(int i=0;i<A._nb_lignes;i++)
	          for(int j=0;j<B._nb_colonnes;j++)
	          {
	            M[i,j]=0;
	            for(int k=0;k<A._nb_colonnes;k++)
	            {
	              M[i,j]+= A[i,k]*B[k,j];
	              
	            }
	          }
	          return M;
	      }else{throw (new Exception("Impossible de multiplier!"));}
	    
	    }catch(Exception e){Console.WriteLine(e);return new Matrice(1);}
	}
	
	/// <summary>
	/// Multiplication d'un scalaire avec une matrice
	/// </summary>
	/// <param name="n">le scalaire</param>
	/// <param name="A">une matrice</param>
	/// <returns>n*A</returns>
	
	public static Matrice operator*(double n,Matrice A)
	{
	    Matrice M=new Matrice(A._nb_lignes,A._nb_colonnes);
	    for(int i=0;i<A._nb_lignes;i++)
	      for(int j=0;j<A._nb_colonnes;j++)
	      {
	        M[i,j]=n*A[i,j];
	      }
	      return M;
	}
	
	public static Matrice operator*(Matrice A,double n)
	{
		Matrice M=n*A;
	      return M;
	}
	
	/// <summary>
	/// Initialise la matrice avec une list (tableau ligne par ligne)
	/// </summary>
	/// <param name="tab">le tableau</param>
	public void Initialise(double[] tab)
	{
	    // Fills the matrix column by column. Example: for a 2x2 matrix, [1,2,3,4] fills the first
	    // column with 1,2 and the second column with 3,4. A list longer than the matrix runs off
	    // the end.
	    int c=0;int l=0;
	    for(int i=0;i<tab.GetLength(0);i++)
	    {
	      _matrice[c,l]=tab[i];
	      c++;
	      if(c==this.NbLignes)
	      {
	        c=0;l++;
	      }
	    }
	}
	
	/// <summary>
	/// Initialise la matrice avec une list
	/// </summary>
	/// <param name="s"></param>
	public void Initialise(string s)
	{
	    string l=s;
	    for(int i=0;i<this.NbLignes;i++)
	    {
	      int j=0;
	      while(j<this.NbColonnes)
	      {
	        // Every value must be followed by a space, including the last one. Without it, IndexOf
	        // returns -1 and Substring throws.
	        int index=l.IndexOf(" ");
	        _matrice[i,j]=Convert.ToDouble(l.Substring(0,index),System.Globalization.CultureInfo.InvariantCulture);
	        l=l.Substring(index+1);
	        j++;
	      }
	    }
	}
	
	/// <summary>
	/// Initialiser la matrice avec un tableau avec test de cohérence
	/// </summary>
	/// <param name="tableau">tableau</param>
	public void Initialise(double[,] tableau)
	{
		bool test=true;
		for(int i=0;i<2;i++)
		{
			if(_matrice.GetLength(i) != tableau.GetLength(i))
			{
				test=false;
				break;
			}
		}
		try{
			if(test)
				_matrice=(double[,])tableau.Clone();
			else
				throw(new Exception("Pb de dimmensions!"));
		}catch(Exception e){Console.WriteLine(e);}
	}
	
	
	
	public Matrice SousMatrice(int ib,int jb)
	{
		Matrice mr=new Matrice(_nb_lignes-1,_nb_colonnes-1);
		int  ii=0,jj=0;
		     for(int i=0;i<_nb_lignes;i++)
		       for(int j=0;j<_nb_colonnes;j++)
		       {
		        if(i!=ib && j!=jb)
		        {
		         mr[ii,jj]=this[i,j];
		         // Fills the smaller matrix row by row, and the write index moves to a new row
		         // after each full row of kept elements.
		         if(jj<(mr._nb_colonnes-1))
		           jj++;
		         else
		         {jj=0;ii++;}
		        }
		       }
		     return mr;
	}

	}//Matrice
}//namespace
