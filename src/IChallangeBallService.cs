/*
 * Contract that returns a list of ChallangeBall objects for an id and a flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IChallangeBallService
{

    IList<ChallangeBall> GetChallangeBalls(int id, bool isNewBool);
}
