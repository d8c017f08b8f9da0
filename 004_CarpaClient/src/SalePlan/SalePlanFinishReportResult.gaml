<Form>
  <XWSelectorEdit Name="branchid" />
  <XWSelectorEdit Name="etype" />
  <DropDownEdit Name="nupname" />
  <DropDownEdit Name="nnowname" />
  <DropDownEdit Name="compare" DataField="compare" />
  <XWGrid Name="xwgrid">
    <Column DataField="upfinish" />
    <Column DataField="nowfinish" />
    <Column DataField="forward" />
    <Column DataField="growcol" />
    <Column DataField="growpercentcol" />
  </XWGrid>
  <Button Name="__button1" Text="ShowData" />
</Form>
