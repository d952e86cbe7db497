// Stand-in for Spine.Event: a named event keyed in an animation, with its integer value.
namespace Spine
{
	public class Event
	{
		readonly string name;

		public Event(string name)
		{
			this.name = name;
		}

		public int Int { get; set; }

		public override string ToString()
		{
			return name;
		}
	}
}
