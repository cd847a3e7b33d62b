/*
 * A serializable immune unit whose constructors hand the attribute count, values or class number
 * straight to the base class.
 */
using System;

namespace PRINORIA.AINet{
	[Serializable()]
	public class Antigen:ImmuneUnit{
		public Antigen(int NumberofAttributes)
			:base(NumberofAttributes)
		{
		}
		public Antigen(double[] attributes)
			:base(attributes)
		{
		}
		public Antigen(double[] attributes, int classNumber)
			:base(attributes,classNumber)
		{
		}
		
		/// <summary>
		/// Always throws, so an antigen can't be initialized here.
		/// </summary>
		public override void initialize(){
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
