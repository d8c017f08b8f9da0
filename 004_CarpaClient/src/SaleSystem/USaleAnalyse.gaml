<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="sVtype" />
  <CheckBox Name="ifstop" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <Button Name="__button1" Text="Checks both dates are set" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowCSDetail" />
  <Button Name="__button4" Text="Opens bill detail for the selected product row" />
  <Button Name="__button5" Text="Opens the discount list for the selected product" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
