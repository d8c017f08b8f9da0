/*
 * Groups the PowerService calls: clearing an address, reading a tree, saving a login user,
 * copying, listing actions per module, binding and unbinding a lock id, and updating rights. Each
 * method is marked DebuggerStepThrough and only packs its arguments into a named HashObject for
 * the inherited Invoke. No state is kept between calls on this side, so they can be made in any
 * order. Every result reaches the caller's onSuccess handler.
 */
using System;
using System.Diagnostics;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// PowerService页面服务代理类<br />
    /// PowerService页面服务代理类
    /// </summary>
    public class PowerServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// PowerService页面服务代理类
        /// </summary>
        public PowerServiceProxy(): base(

        "CarpaServer/CarpaServer.Service.PowerService.ajax")
        {
            
        }
        [DebuggerStepThrough]
        public void ClearIPAddr(String eTypeID, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // The key is spelled eTypeID here, unlike the etypeid key used by the other methods, and
          // it is sent exactly as written.
          this.Invoke<Boolean>("ClearIPAddr",new HashObject(
        new String[]{"eTypeID"},
        new Object[]{eTypeID}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void GetTree(String etypeid, WebServiceSucceedEventHandler<Object> onSuccess)
        {
          // The result is typed Object, so the caller must cast whatever tree structure arrives.
          this.Invoke<Object>("GetTree",new HashObject(
        new String[]{"etypeid"},
        new Object[]{etypeid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void SaveLoginUser(Int32 work,String etypeid,String limit,String password,Int32 ispos, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // work and ispos are sent as Int32 values and the other three as strings, all unchanged.
          this.Invoke<Boolean>("SaveLoginUser",new HashObject(
        new String[]{"work","etypeid","limit","password","ispos"},
        new Object[]{work,etypeid,limit,password,ispos}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void Copy(String copyid,String vvid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          this.Invoke<Boolean>("Copy",new HashObject(
        new String[]{"copyid","vvid"},
        new Object[]{copyid,vvid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void DoQueryAction(String moduleid,String etypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
          // The handler receives an IList rather than a hash object.
          this.Invoke<IList>("DoQueryAction",new HashObject(
        new String[]{"moduleid","etypeid"},
        new Object[]{moduleid,etypeid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void DogBind(String lockid,Double level,String etypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // level is a Double, unlike the integer arguments used elsewhere.
          this.Invoke<Boolean>("DogBind",new HashObject(
        new String[]{"lockid","level","etypeid"},
        new Object[]{lockid,level,etypeid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void CancelDogBind(String etypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // Only etypeid is sent, and the lockid and level that DogBind sends are not included.
          this.Invoke<Boolean>("CancelDogBind",new HashObject(
        new String[]{"etypeid"},
        new Object[]{etypeid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void UpdatePower(String etypeid,String moduleid,String actionid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          this.Invoke<Boolean>("UpdatePower",new HashObject(
        new String[]{"etypeid","moduleid","actionid"},
        new Object[]{etypeid,moduleid,actionid}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void UpdatePowerS(String etypeid,String moduleid,Int32 flag, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // Differs from UpdatePower by sending an Int32 flag in place of actionid and calling the
          // remote UpdatePowerS.
          this.Invoke<Boolean>("UpdatePowerS",new HashObject(
        new String[]{"etypeid","moduleid","flag"},
        new Object[]{etypeid,moduleid,flag}), onSuccess , null);
        }
    }
}
