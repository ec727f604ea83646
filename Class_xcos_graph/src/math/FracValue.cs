/*
 * Approximates a value as a signed fraction for writing C expressions. Every constructor and each
 * Valeur assignment runs CalculFraction with step 2. It separates the sign, handles values up to 1
 * through their reciprocal, and lets calculNumDen double the denominator until the leftover is
 * below 1 percent. LigneC then writes the scaled variable.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Class_xcos_graph.math
{
	public class FracValue
	{
		private double _value;
		private int _num;
		private int _den;
		private int _puissance;
		private int _signe;
		
		public FracValue()
		{
			_value = 0.0;
			_num = 0;
			_den = 1;
			_signe = 1;
			_puissance = 2;
		}
		public FracValue(float g)
		{
			_value = Convert.ToDouble(g);
			_puissance = 2;
			CalculFraction(_puissance);
		}
		public FracValue(double v)
		{
			_value = v;
			_puissance = 2;
			CalculFraction(_puissance);
		}
		public FracValue(string s)
		{
			_value = Convert.ToDouble(s,CultureInfo.InvariantCulture);
			_puissance = 2;
			CalculFraction(_puissance);
		}
		// méthodes
		private void calculNumDen(double v_calcul,int pas)
		{
			double value_c;
			double r_c;
			double p_rc;
			_den = 1;
			// The loop stops when the fractional part is under 1% of the scaled value. For
			// example, with 2.3: 2.3, 4.6, 9.2, 18.4 and 36.8 all fail, while 73.6 passes with
			// 0.6/73.6 ≈ 0.8%. That gives denominator 32, and Convert.ToInt32 rounds the numerator
			// to 74.
			do
			{				
				value_c = v_calcul*_den;
				r_c = value_c-Math.Floor(value_c);
				p_rc = r_c*100;
				p_rc /= value_c;
				if(r_c != 0 && p_rc >= 1) _den=_den*pas;
			}while(r_c != 0 && p_rc >= 1);
			_num = Convert.ToInt32(value_c);
		}
		private void CalculFraction(int pas)
		{
			double v;
			if(_value < 0.0)
			{
				_signe = -1;
				v = -_value;
			}
			else
			{
				_signe = 1;
				v = _value;
			}
			if(v == 0)
			{
				_num = 0;
				_den = 1;
				return;
			}
			if(v > 1)
			{
				calculNumDen(v,pas);
			}
			else
			{
				// Values up to 1 are inverted so the loop works on a number of at least 1, then
				// numerator and denominator swap back. For example, 0.25 becomes 4/1, then 1/4.
				v = 1/v;
				calculNumDen(v,pas);
				int n_change = _den;
				_den = _num;
				_num = n_change;
			}
		}
		/// <summary>
		/// Uses the signed numerator. Examples: 1/4 gives "x/4", 3/1 gives "3*x", 74/32 gives
		/// "(74*x)/32", and -1 gives "-1*x" because the Num==1 test fails.
		/// </summary>
		public string LigneC(string nom)
		{
			string l_value;
			if(Num == 1) l_value = nom;
			else if(Den == 1)
			{
				l_value = Num.ToString()+"*"+nom; 
			}
			else 
			{
				l_value = "("+Num.ToString()+"*"+nom+")"; 
			}
			if(Den > 1) l_value = l_value + "/" + Den.ToString();
			return l_value;
		}
		// accesseurs
		public bool IsEntier
		{
			get
			{
				if(_den == 1) return true;
				return false;
			}
		}
		public double Valeur
		{
			get{ return _value;}
			set{_value = value; CalculFraction(_puissance);}
		}
		public int Num
		{
			get{ return _signe*_num;}
		}
		public int Den
		{
			get{ return _den;}
		}
		public override string ToString()
		{
			return _value.ToString()+"="+Num.ToString()+"/"+Den.ToString();
		}
	}
}
