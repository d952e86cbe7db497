/// <summary>A cell of the login-gift calendar; its value is the zero-based day it stands for.</summary>
public enum DayItem
{
	Day1, Day2, Day3, Day4, Day5, Day6, Day7
}
