/*
 * Builds DynamicControl objects by reflection from a Type and hands each one to an AddControl
 * callback; ForType wraps this as a ControlFactory delegate bound to a new instance.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using IronPython.Runtime;
using BelvaRio.DataHandler;
using BelvaRio.Forms;

namespace SocialProtectionTool {
    class ControlFactoryImpl {
        private Type type_;
        private AddControl addControl_;

        public ControlFactoryImpl(Type type, AddControl addControl) {
            this.type_ = type;
            this.addControl_ = addControl;
        }

        public void Create(params object[] args) {
            Type[] atype = new Type[args.Length];
            // Argument types come from the runtime values, so a null argument has no type and the
            // call fails here.
            for(int i = 0; i < args.Length; i++) atype[i] = args[i].GetType();
            this.addControl_((DynamicControl)type_.GetConstructor(atype).Invoke(args));
        }

        public static ControlFactory ForType(Type type, AddControl addControl) {
            ControlFactoryImpl factory = new ControlFactoryImpl(type, addControl);
            return new ControlFactory(factory.Create);
        }
    }
}
