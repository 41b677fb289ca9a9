namespace TorlaNex.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono saves a setting still at its default as an empty value, and does not save one that
        /// App.config lists; so every setting is given its value before it is saved.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }
    }
}
