<Form>
  <DropDownEdit Name="r1" />
  <DropDownEdit Name="l1" />
  <NumberEdit Name="y1" />
  <DropDownEdit Name="r2" />
  <DropDownEdit Name="l2" />
  <NumberEdit Name="y2" />
  <DropDownEdit Name="r3" />
  <DropDownEdit Name="l3" />
  <NumberEdit Name="y3" />
  <DropDownEdit Name="r4" />
  <DropDownEdit Name="l4" />
  <NumberEdit Name="y4" />
  <DropDownEdit Name="r5" />
  <DropDownEdit Name="l5" />
  <NumberEdit Name="y5" />
  <DropDownEdit Name="r6" />
  <DropDownEdit Name="l6" />
  <NumberEdit Name="y6" />
  <Button Name="__button1" Text="物价信息修改" />
</Form>
