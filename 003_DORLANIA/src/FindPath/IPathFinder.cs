using System.Collections.Generic;
using System.Drawing;
namespace DORLANIA.FindPath
{
	/// <summary>
	/// 路径查找接口
	/// </summary>
public interface IPathFinder
{
	#region 属性 
    /// <summary>
    /// 是否允许对角走
    /// </summary>
    bool Diagonals { get; set; }
    /// <summary>
    /// 选用的启发式算法
    /// </summary>
    HeuristicFormula Formula { get; set; }
	/// <summary>
	/// 对角代价
	/// </summary>
	bool HeavyDiagonals { get; set; }
	/// <summary>
	/// 估算开销的预估值
	/// </summary>
	int HeuristicEstimate { get; set; }
	/// <summary>
	/// 路径查找是否被中止
	/// </summary>
	bool Stopped { get; }

	/// <summary>
	/// 搜索的深度
	/// </summary>
	int SearchLimit { get; set; }

	/// <summary>
	/// 对同样代价的节点选取时，偏向于目标节点
	/// </summary>
	bool TieBreaker { get; set; }


	List<PathFinderNode> FindPath(Point start,Point end);
	void FindPathStop();
	#endregion

}
}
