/*
 * Path-finding enumerations: heuristic formula choices, and node states numbered as distinct
 * powers of two from 1 to 32.
 */
namespace DORLANIA.FindPath
{ 
/// <summary>
/// 路径查找选用的启发式算法
/// </summary>
public enum HeuristicFormula
{
	Custom1=6,
	DiagonalShortCut=3,
	Euclidean=4,
	EuclideanNoSQR=5,
	Manhattan=1,
	MaxDXDY=2,
}
/// <summary>
/// 路径搜索节点类型
/// </summary>
public enum PathFinderNodeType
{
	Close = 8,
	Current = 16,
	End = 2,
	Open = 4,
	Path = 32,
	Start = 1,
}
}
