<Form>
  <NumberEdit Name="y1" DataField="y1" />
  <NumberEdit Name="y2" DataField="y2" />
  <NumberEdit Name="y3" DataField="y3" />
  <NumberEdit Name="y4" DataField="y4" />
  <NumberEdit Name="hy1" DataField="hy1" />
  <NumberEdit Name="hy2" DataField="hy2" />
  <NumberEdit Name="hy3" DataField="hy3" />
  <NumberEdit Name="hy4" DataField="hy4" />
  <NumberEdit Name="hy5" DataField="hy5" />
  <DropDownEdit Name="jf" />
  <DropDownEdit Name="unittypeid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
