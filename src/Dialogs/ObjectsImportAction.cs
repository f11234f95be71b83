namespace NavisionIDE.Dialogs
{

    /// <summary>
    /// Tells how an import treats objects that already exist in the target.
    /// </summary>
    public enum ObjectsImportAction { ImportAndReplace, SkipExisting }

}
