using System.Collections.Generic;
using System.Linq;

namespace Gamelogic
{
	/// <summary>
	/// A batch generator returns batches, that is, sequences of T. 
	/// When this generator is called, it returns its template data.
	/// 
	/// The idea is that T itself is a template object, which can be parameters or another type of data used for generation.
	/// </summary>
	public class BatchGenerator<T> : IGenerator<IEnumerable<T>> 
	{
		public List<T> batchTemplate;

		public BatchGenerator()
		{
			batchTemplate = new List<T>();
		}

		public BatchGenerator(IEnumerable<T> batchTemplate)
		{
			// Copies the input, so later changes to the source leave the template unchanged.
			this.batchTemplate = batchTemplate.ToList();
		}

		object IGenerator.Next() { return Next(); }

		public void Add(T batchElement)
		{
			batchTemplate.Add(batchElement);
		}

		public void Remove(T batchElement)
		{
			batchTemplate.Remove(batchElement);
		}

		public IEnumerable<T> Next()
		{
			// Returns the live list, not a copy, so later Add and Remove calls show through every
			// returned batch.
			return batchTemplate;
		}
	}
}
