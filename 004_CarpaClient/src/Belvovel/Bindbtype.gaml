<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Opens the picker with &quot;notre&quot; set to &quot;1&quot; and this page's &quot;type&quot; passed on" />
  <Button Name="__button2" Text="Bulk bind sends all selected rows in one call" />
  <Button Name="__button3" Text='A row counts as bound when its "merchantname" is non-null' />
  <Button Name="__button4" Text="DoCancelBind" />
  <Button Name="__button5" Text="The price level applies only to bound rows" />
</Form>
