using System.Collections.Generic;

namespace NavisionIDE.Tools {
    /// <summary>
    /// One object that the current object references, with the lines where it is used.
    /// </summary>
    public class ObjectDependency {
        private string objectKey = "";
        private string objectName = "";
        private NavisionObject dependsOnObject = null;
        private List<int> whereIsUsed = new List<int>();

        public ObjectDependency() {
            
        }

        public ObjectDependency(string objectKey, string objectName, NavisionObject dependsOnObject) {
            this.objectKey = objectKey;
            this.dependsOnObject = dependsOnObject;
            this.objectName = objectName;
        }

        public override string ToString() {
            if (dependsOnObject != null) {
                return string.Format("Depends on {0}. NavisionObject {1}.", objectKey, dependsOnObject.ToString());
            } else {
                return string.Format("Depends on {0}. NavisionObject not found.", objectKey);
            }
        }

        public string ObjectKey {
            get { return objectKey; }
            set { objectKey = value; }
        }

        public string ObjectName {
            get {
                if (dependsOnObject != null) {
                    return dependsOnObject.ObjectName;
                }else {
                    // When the target object was not resolved, the stored name is shown with a
                    // "{Not found}" suffix.
                    return objectName +" {Not found}";
                }
            }
            set { objectName = value; }
        }

        public NavisionObject DependsOnObject {
            get { return dependsOnObject; }
            set { dependsOnObject = value; }
        }

        public List<int> WhereIsUsed {
            get { return whereIsUsed; }
            set { whereIsUsed = value; }
        }
    }
}
