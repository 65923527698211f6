public enum RANK_TYPE
{
	Today,
}
