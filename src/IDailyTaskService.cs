/*
 * Contract with one call that returns the list of DailyTask objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IDailyTaskService {

    IList<DailyTask> getDailyTask();
}
