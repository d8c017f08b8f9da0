<Form>
  <FileUpload Name="fileUpload" />
  <Button Name="__button1" Text="doInstallPlug" />
  <XWGrid Name="grid" />
  <PageControl Name="infolist" />
  <XWGrid Name="gridassembly" />
  <XWGrid Name="gridpageinfo" />
  <XWGrid Name="gridlimitpoint" />
  <HPanel Name="plugdislplay" />
  <Button Name="__button2" Text="dounistallplug" />
  <HPanel Name="backdisplay" />
  <Button Name="__button3" Text="doback" />
</Form>
