/*
 * Two plain data holders: skill id with flag, and elf levels.
 */
using UnityEngine;

public class skilldata
{
    public bool job_skill_;
    public ushort id_;
}

public class elfInfo
{
    public int id;
    public int isHave;
    public int level;
    public int evolutionLevel;
}
