/// <summary>
/// Plain record of a position, a grid row and column, four flags and an action name; the
/// constructor sets them to zero, false and null.
/// </summary>
public class t_object
	{
		public float x;
		public float y;
		public int row;
		public int col;
		public bool next;
		public bool drop;
		public bool afterDrop;
		public bool collide;
		public string action;
		
	public t_object()
	{
		this.x = this.y = this.row = this.col = 0;
		this.next = this.drop = this.afterDrop = this.collide = false;
		this.action = null;
	}
}
