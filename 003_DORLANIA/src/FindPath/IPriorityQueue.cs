namespace DORLANIA.FindPath
{
	/// <summary>
	/// 优先级队列接口泛型版
	/// </summary>
	public interface IPriorityQueue<T>
	{
		#region 方法定义
		T Peek();
		T Pop();
		int Push(T item);
		void Update(int i);
		#endregion
	}
	/// <summary>
	/// 路径查找算法中的节点
	/// </summary>
    public struct PathFinderNode
    {
        public int F, //总代价
		G,//实际已经走过的距离
		H,//预估距离
		X,
		Y,  //本节点坐标
		PX,  
		PY; //父节点坐标
    }
}
