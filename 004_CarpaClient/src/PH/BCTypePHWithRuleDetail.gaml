<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <DropDownEdit Name="sendtype" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="__button1" Text="统计销售量" />
  <XWGrid Name="gridP" />
  <XWGrid Name="gridB">
    <XWNumberColumn Name="__卍gridB卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍gridB卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍gridB卍xWNumberColumn3" />
  </XWGrid>
  <RadioButtonList Name="getQtyType" />
  <Button Name="__button2" Text="按权重和按销量重算配货数量" />
  <Button Name="__button3" Text="PreviousProcess" />
  <Button Name="__button4" Text="暂存配货计划" />
  <Button Name="__button5" Text="生成单据" />
  <Button Name="__button6" Text="CloseForm" />
</Form>
