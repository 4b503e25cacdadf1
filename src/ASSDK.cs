/*
 * Platform hooks for a build where every BasePlatform override shown is guarded by the same editor
 * check; the guarded blocks hold no statements, so each call returns without doing anything.
 */
using UnityEngine;

public class ASSDK : BasePlatform {

    public override void pxPlatformInit() {
        // The test passes on every runtime except the macOS Unity editor, including the Windows
        // editor and device builds.
        if (Application.platform != RuntimePlatform.OSXEditor) {
            
        }
    }
	public override void pxPlatformLogin() {
	    if (Application.platform != RuntimePlatform.OSXEditor) {
	        
	    }
	}
	
	public override void pxPlatformCenter() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
        
		}
    }
    public override void pxPlatformLogout() {
        if (Application.platform != RuntimePlatform.OSXEditor) {
        }
    }

	public override void pxPlatformUserID() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
        }
    }
	
	public override void pxPlatformUserName() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
        }
    }

	public override void pxPlatformIsLog() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
        }
    }

	public override void pxPlatformPayRMB(int amount, string paramBillNo ,string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
        }
    }
}
