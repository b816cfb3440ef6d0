/*
 * Names sound effects; the values count from zero in the order declared.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public enum AudioSound
{
    Lose,                
    Winner,              
    Plant,               
    ZombieAttack,      
    PlantStrike,		  
    Click,			
    Capsicum,		
    die		
}
