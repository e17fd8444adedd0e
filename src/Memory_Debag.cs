/*
 * Shows Mono and total memory use every frame in a UI Text on the same object.
 */
using UnityEngine;
using UnityEngine.Profiling;

public class Memory_Debag : MonoBehaviour {

    // Use this for initialization
    void Start (){
		
	}
	
	// Update is called once per frame
	void Update ()
    {

        long monoUsedSize = Profiler.GetMonoUsedSizeLong();
        long monoHeapSize = Profiler.GetMonoHeapSizeLong();

        long totalAllocated = Profiler.GetTotalAllocatedMemoryLong();
        long totalReserved = Profiler.GetTotalReservedMemoryLong();

        // Sizes are shown in KB by integer division, and usage as a percent: 51200 of 102400 KB
        // shows 50.0%. A zero divisor gives NaN or Infinity rather than an exception, because the
        // division is in double.
        var str = string.Format(
            "mono:{0}/{1} kb({2:f1}%)\ntotal:{3}/{4} kb({5:f1}%)\n",
             monoUsedSize / 1024, monoHeapSize / 1024, 100.0 * monoUsedSize / monoHeapSize,
             totalAllocated / 1024, totalReserved / 1024, 100.0 * totalAllocated / totalReserved);

        this.GetComponent<UnityEngine.UI.Text>().text = str;
    }


}
