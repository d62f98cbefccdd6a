/*
 * Abstract field whose subclasses decide how to bind into an output list.
 */
namespace cymetix.Data.Format
{
	public abstract class CalculatedField : CommonField
	{
		public CalculatedField()
		{
		}

		public abstract bool BindToOutputList ( Fields outputList );
	}
}
