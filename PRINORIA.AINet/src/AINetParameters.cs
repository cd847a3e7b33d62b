using System;
using System.Xml;
using System.Xml.XPath;

namespace PRINORIA.AINet{
	/// <summary>
	/// Plain settings holder; only the two distance weights check their input.
	/// </summary>
	public class AINetParameters{

		//-division percentage 
		private double __divisionPercentage;
		//-number of generations
		private int __generation;
		//-number of antibodies
		private int __NumbersofAB;
		//-Antibody selection ratio
		private double __sRatio;
		//-mutation ratio
		private double __mRatio;
		//-number of cloned ab's
		private int __NumbersofCloneAB;
		//-is mutation ratio fixed?
		private bool __fixMutationRate;
		//-euclidean distance ratio
		private double __EDratio;
		//-spectral angular distance ratio
		private double __SAMratio;
		public AINetParameters()
		{
		}

		///<summary>
		///This is a ratio of the antigens to divide in total. E.g. if this is 0.75, then around 75% of antigens will be fed to net
		///</summary>
		public double DivisionPercentage{
			get{return __divisionPercentage;}
			set{__divisionPercentage=value;}
		}
		///<summary>
		///How many generations would the algorithm will run.
		///</summary>
		public int Generation{
			get{return __generation;}
			set{__generation=value;}
		}
		///<summary>
		///Number of antibodies created randomly.
		///</summary>
		public int NumberofAB{
			get{return __NumbersofAB;}
			set{__NumbersofAB=value;}
		}
		///<summary>
		///Number of cloned antibodies during the course of algorithm.
		///</summary>
		public int NumberofCloneAB{
			get{return __NumbersofCloneAB;}
			set{__NumbersofCloneAB=value;}
		}
		public double selectionRatio{
			get{return __sRatio;}
			set{__sRatio=value;}
		}
		///<summary>
		///If Mutation rate is to be fixed then this is to be true. By default it is false.
		///</summary>
		public bool FixMutationRate{
			get{return __fixMutationRate;}
			set{__fixMutationRate=value;}
		}
		///<summary>
		///If mutation rate is to be fixed then use this.
		///</summary>
		public double mutationRatio{
			get{return __mRatio;}
			set{__mRatio=value;}
		}
		///<summary>
		///Whether mutation ratio is fixed or not.
		///</summary>
		public bool fixedRatio{
			// Shares its field with FixMutationRate, so setting either one changes both.
			get{return __fixMutationRate;}
			set{__fixMutationRate=value;}
		}
		///<summary>
		///How much preference is on Euclidean Distance as a measure of distance.
		///</summary>
		public double EDratio{
			get{return __EDratio;}
			set{
				// Accepts 0 to 1 inclusive and keeps the two weights summing to 1, e.g. 0.3 here
				// makes SAMratio 0.7.
				if (value>1 | value < 0) throw new Exception("Invalid value for Euclidean" +
						" Distance ratio.");
				__EDratio=value;
				__SAMratio = 1.0 - value;
			}
		}
		///<summary>
		///How much preference is to be given to SAM as a measure of distance. Assign this value between 0 and 1. The total of EDRatio and SAMRation must be 1.
		///</summary>
		public double SAMratio{
			get{return __SAMratio;}
			set{
				// Mirror of EDratio: 0.8 here leaves EDratio at 0.2.
				if (value > 1 | value < 0) throw new Exception("Invalid value for SAM ratio"); 
				__SAMratio=value;
				__EDratio=1.0-value;
			}
		}
		/// <summary>
		///Saves this parameter to a XML file.
		/// </summary>
		public bool Save(string filepath){
			try{
			// A null encoding makes the writer emit UTF-8.
			XmlTextWriter writer=new XmlTextWriter(filepath,null);
			
			writer.WriteStartDocument();

			writer.WriteStartElement("AINetParameters");

			writer.WriteStartElement("Generations");
			writer.WriteString(__generation.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("NumberofAntibodies");
			writer.WriteString(__NumbersofAB.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("NumberofClonedAntibodies");
			writer.WriteString(__NumbersofCloneAB.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("SelectionRatio");
			writer.WriteString(__sRatio.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("FixMutationRate");
			// Load treats only this exact lowercase text as set, so the two literals must match.
			if (__fixMutationRate) writer.WriteString("true");
			else writer.WriteString("false");
			writer.WriteEndElement();

			writer.WriteStartElement("MutationRate");
			writer.WriteString(__mRatio.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("EDRatio");
			writer.WriteString(__EDratio.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("SARatio");
			writer.WriteString(__SAMratio.ToString());
			writer.WriteEndElement();

			// Closes the root element; it must come before Close so the document is complete.
			writer.WriteEndElement();

			writer.Close();
			return true;
			}catch(Exception e){throw new Exception("Failed to save to "+filepath+". Because of "+e.Message+".");}
		}

		///<summary>
		///Loads parameter from a XML file.
		///</summary>
		public bool Load(XPathDocument xpdoc){
			try{
			XPathExpression expr;
			string expression="/AINetParameters/Generations";

			XPathNavigator nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			XPathNodeIterator expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__generation=Int32.Parse(expr_iterator.Current.Value);
			
			
			expression="/AINetParameters/NumberofAntibodies";

			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__NumbersofAB=Int32.Parse(expr_iterator.Current.Value);
			
			expression="/AINetParameters/NumberofClonedAntibodies";

			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__NumbersofCloneAB=Int32.Parse(expr_iterator.Current.Value);
			
			expression="/AINetParameters/SelectionRatio";
			
			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__sRatio=Double.Parse(expr_iterator.Current.Value);
			
			expression="/AINetParameters/MutationRate";
			
			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__mRatio=Double.Parse(expr_iterator.Current.Value);
			
			expression="/AINetParameters/EDRatio";
			
			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__EDratio=Double.Parse(expr_iterator.Current.Value);

			expression="/AINetParameters/SARatio";
			
			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			__SAMratio=Double.Parse(expr_iterator.Current.Value);

			expression="/AINetParameters/FixMutationRate";
			nav=xpdoc.CreateNavigator();
			
			expr=nav.Compile(expression);
			expr_iterator=nav.Select(expr);
			expr_iterator.MoveNext();
			string fixMutation=expr_iterator.Current.Value;
			// Any other text, including "True", loads as false.
			if (fixMutation=="true") __fixMutationRate=true;
			else __fixMutationRate=false;
			
			return true;
			}catch(Exception e) {throw new Exception("Failed to load the parameter values. Because "+e.Message);}
		}
	}
}
