/*
 * A plain data row for the compare grid, with properties over private fields. DiffReport holds the
 * line spans computed with the DifferenceEngine library, and HasDiffs derives from them whether
 * anything changed. DiffType is stored separately, and nothing in this class keeps it in step with
 * the report, so whatever fills the row must set both.
 */
using System.Collections;
using System.Drawing;
using DifferenceEngine;
using NavisionIDE.Tools;

namespace NavisionIDE {
    /// <summary>
    /// One row of the solutions compare grid: an object of the source solution, of the destination
    /// solution, or of both.
    /// </summary>
    public class SolutionsDiff {
        /// <summary>
        /// Id is only stored; nothing in this class assigns it.
        /// </summary>
        private int id = 0;
        private Image image = null;
        private string sourceObjectType = "";
        private string sourceObjectName = "";
        /// <summary>
        /// Until set, object IDs are 0 and types and names are empty strings, which is what the
        /// grid shows for a side that is never filled in.
        /// </summary>
        private int sourceObjectId = 0;
        private string destinationObjectType = "";
        private string destinationObjectName = "";
        private int destinationObjectId = 0;
        /// <summary>
        /// HasDiffs neither reads nor sets this status.
        /// </summary>
        private SolutionDiffStatus diffType = SolutionDiffStatus.NoChange;
        private NavisionSolution sourceSolution = null;
        private NavisionSolution destinationSolution = null;
        /// <summary>
        /// The report starts as an empty list, so HasDiffs is false until spans are added.
        /// </summary>
        private ArrayList diffReport = new ArrayList();

        public SolutionsDiff() {

        }

        public int Id {
            get { return id; }
            set { id = value; }
        }

        public Image Image {
            get { return image; }
            set { image = value; }
        }

        public string SourceObjectType {
            get { return sourceObjectType; }
            set { sourceObjectType = value; }
        }

        public int SourceObjectId {
            get { return sourceObjectId; }
            set { sourceObjectId = value; }
        }

        public string SourceObjectName {
            get { return sourceObjectName; }
            set { sourceObjectName = value; }
        }

        public string DestinationObjectType {
            get { return destinationObjectType; }
            set { destinationObjectType = value; }
        }

        public int DestinationObjectId {
            get { return destinationObjectId; }
            set { destinationObjectId = value; }
        }

        public string DestinationObjectName {
            get { return destinationObjectName; }
            set { destinationObjectName = value; }
        }

        public SolutionDiffStatus DiffType {
            get { return diffType; }
            set { diffType = value; }
        }

        public NavisionSolution SourceSolution {
            get { return sourceSolution; }
            set { sourceSolution = value; }
        }

        public NavisionSolution DestinationSolution {
            get { return destinationSolution; }
            set { destinationSolution = value; }
        }

        /// <summary>
        /// The line diff of the two objects' texts, a list of DiffResultSpan.
        /// </summary>
        public ArrayList DiffReport {
            get { return diffReport; }
            // HasDiffs casts every element to DiffResultSpan, so an element of any other type
            // throws InvalidCastException there.
            set { diffReport = value; }
        }

        /// <summary>
        /// True when the diff report holds a span that is not NoChange.
        /// </summary>
        public bool HasDiffs {
            get {
                // Returns at the first changed span; for example, two NoChange spans followed by a
                // span with any other status give true at the third.
                foreach (DiffResultSpan span in diffReport) {
                    if (span.Status != DiffResultSpanStatus.NoChange) {
                        return true;
                    }
                }
                // An empty report, or one made only of NoChange spans, gives false.
                return false;
            }
        }
    }
}
