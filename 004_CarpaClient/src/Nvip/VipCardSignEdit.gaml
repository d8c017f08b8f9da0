<Form>
  <HiddenField Name="ntype" />
  <HiddenField Name="cid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="iniModifyTotal" />
  <HiddenField Name="state" />
  <TextEdit Name="kh" />
  <DropDownEdit Name="lx" DataField="lx" />
  <Label Name="yh" DataField="yh" />
  <TextEdit Name="cy" />
  <DropDownEdit Name="xb" DataField="xb" />
  <DateEdit Name="sr" DataField="sr" />
  <TextEdit Name="dh" />
  <TextEdit Name="dz" />
  <TextEdit Name="yb" />
  <TextEdit Name="hy" />
  <TextEdit Name="zj" />
  <XWSelectorEdit Name="etypeFullName" />
  <DateEdit Name="fk" DataField="fk" />
  <DateEdit Name="yx" DataField="yx" />
  <DropDownEdit Name="zt" DataField="zt" />
  <TextEdit Name="bz" />
  <NumberEdit Name="csje" DataField="csje" />
  <NumberEdit Name="csjf" DataField="csjf" />
  <CheckBox Name="chk" Text="The opening amount can be edited only when both settings allow it and the box is ticked" />
  <NumberEdit Name="qcje" DataField="qcje" />
  <NumberEdit Name="ljje" DataField="ljje" />
  <NumberEdit Name="czye" DataField="czye" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnOk" Text="doConfirm" />
  <Button Name="btnCloseX" Text="doClose" />
</Form>
