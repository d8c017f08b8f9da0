<Form>
  <XWGrid Name="grid" />
  <Label Name="Name1" />
  <MemoEdit Name="conten1" />
  <CheckBox Name="checkbx2" Text="Unticking a box clears its text and resets its counter" />
  <Label Name="Name2" />
  <MemoEdit Name="conten2" />
  <CheckBox Name="checkbx3" Text="doClick3" />
  <Label Name="Name3" />
  <MemoEdit Name="conten3" />
  <Button Name="memberBtn" Text="Adds the rows from the input dialog" />
  <Button Name="__button1" Text="doDel" />
  <Button Name="__button2" Text="Clearing sets the grid to null rather than an empty list" />
  <Button Name="Sendmessage" Text="Builds a comma-separated list of numbers" />
</Form>
