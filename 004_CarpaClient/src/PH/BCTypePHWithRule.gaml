<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <DropDownEdit Name="sendtype" />
  <DropDownEdit Name="depandktype" />
  <NumberEdit Name="depandbili" />
  <Button Name="__button1" Text="Fills sendqty on every goods row from the chosen stock kind times the share percentage" />
  <XWGrid Name="gridP">
    <SelectorColumn Name="__卍gridP卍selectorColumn1" />
    <SelectorColumn Name="__卍gridP卍selectorColumn2" />
    <Column DataField="sendqty" />
  </XWGrid>
  <Button Name="__button2" Text="Imports goods from purchase orders or purchase receipts" />
  <Button Name="__button3" Text="ClearPtype" />
  <XWGrid Name="gridB">
    <SelectorColumn Name="__卍gridB卍selectorColumn1" />
    <SelectorColumn Name="__卍gridB卍selectorColumn2" />
    <SelectorColumn Name="__卍gridB卍selectorColumn3" />
    <CheckBoxColumn Name="__卍gridB卍checkBoxColumn1" />
    <Column DataField="proportion" />
  </XWGrid>
  <Button Name="__button4" Text="Imports receiving branches from selected rule groups" />
  <Button Name="__button5" Text="ClearBranch" />
  <Button Name="__button6" Text="Checks that both grids have rows and that the weights sum above zero" />
</Form>
