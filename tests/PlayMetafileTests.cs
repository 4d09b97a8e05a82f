/*
 * Feeds records straight to the form's enumeration callbacks. Listing should add each record's
 * type name, checked, and drawing an unchecked record should still return true and move curRecord
 * past it.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;
using PlayMeta;
using Xunit;

public class PlayMetafileTests
{
    [Fact]
    public void RecordsAreListedCheckedInOrderAndAnUncheckedOneIsPassedWithoutPlaying()
    {
        var form = new MetaForm();
        var items = (MetaItems)Forms.Field(form, "frmItems");
        // Returning true lets metafile enumeration go on to the next record.
        Assert.True(form.EnlistRecordsCallback(EmfPlusRecordType.EmfHeader, 0, 0, IntPtr.Zero, null));
        Assert.True(form.EnlistRecordsCallback(EmfPlusRecordType.EmfEof, 0, 0, IntPtr.Zero, null));
        Assert.Equal(new[] { "EmfHeader", "EmfEof" }, items.lbRecords.Items.Cast<string>());
        Assert.Equal(new[] { 0, 1 }, items.lbRecords.CheckedIndices.Cast<int>());

        items.lbRecords.SetItemChecked(0, false);
        Assert.True(form.DrawRecordsCallback(EmfPlusRecordType.EmfHeader, 0, 0, IntPtr.Zero, null));
        Assert.Equal(1, Forms.Field(form, "curRecord"));
    }
}
