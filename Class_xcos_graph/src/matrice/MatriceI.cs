namespace Class_xcos_graph.matrice
{
	/// <summary>
	/// Description of MatriceI.
	/// </summary>
	public class MatriceI : Matrice
	{
		/// <summary>
		/// Identity matrix: 1 on the diagonal and 0 elsewhere.
		/// </summary>
		public MatriceI(int n) :base(n)
		{
			// initialisation des donné
			for (int i=0; i<NbLignes; i++)
			{
				for (int j=0; j<NbColonnes; j++)
				{
					if (i==j)
						this[i,j]=1;
					else 
						this[i,j]=0;
				}
			}
		}
	}
}
