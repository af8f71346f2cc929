/*
 * Static class whose two methods, checkNow and check_version_063_add, have empty bodies.
 */
using UnityEngine;
using System.Net.Sockets;


public static class Version_Update_Check
{
	
    public static void checkNow()
    {
    }

    public static void check_version_063_add()
    {
    }
    
    
}
